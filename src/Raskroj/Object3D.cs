using System.Drawing;

namespace Raskroj
{
	/// <summary>
	/// Объект для упаковки: размеры, номер (с 1) и цвет.
	/// </summary>
	struct Object3D
	{
		public ushort Width, Heigth;
		public ushort Num;
		public Color ObjColor;
	}
}

namespace Raskroj
{
	/// <summary>
	/// Участок полигона: координаты начала, размеры, площадь, номер уложенного объекта (0 - свободен) и код ориентации 1-4.
	/// </summary>
	struct Areas3D
	{
		public ushort x, y;
		public ushort Width, Heigth;
		public uint Obm;
		public ushort ObjNum;
		public byte Orientation;
	}
}

using System.Windows.Forms;


namespace Raskroj
{
	class Packaging
	{
		// Размер массива фигур
		public int SizePoinArray;
		// Динамический массив
		public Object3D[] ObjArray;
		// Конструктор массива заданного размера
		public Packaging(int i)
		{
            ObjArray = new Object3D[i];
		}
		/// <summary>
		/// Swaps width and height of piece k in place.
		/// </summary>
		public void Turn(int k)
		{
			ushort TmpWidth = ObjArray[k].Heigth;
			ObjArray[k].Heigth = ObjArray[k].Width;
			ObjArray[k].Width = TmpWidth;
		}
	}
}

using System.Collections;
using System.Windows.Forms;

namespace Raskroj
{
	/// <summary>
	/// Класс массива для заполнения сводного массива свободных участков. Примечание к классу:
	/// хранение классовых объектов типа свободный участок, структура классового объекта: координаты
	/// начала участка, два его размера - длина и ширина, побочные размеры.
	/// </summary>
	class ArrayArea
	{
		//---Динамический массив
		private ArrayList AreasArray;
		/// <summary>
		/// The list field is never created here, so it stays null.
		/// </summary>
		public ArrayArea()
		{
		}
		
	
	}
}

using System.Collections;
using System.Windows.Forms;

namespace Raskroj
{
	/// <summary>
	/// В поле памяти 2^16, под координаты берем ushort - 2^16, достаточно. На фиг порядок записи в ArrayList объектов класса типа AreaClass
	/// </summary>
	/// 
	
	class AreaClass
	{
		//--Коориднаты точки начала области
		public ushort x, y;
		//--Конструкторы
		public AreaClass()
		{
			x = 0;
			y = 0;
		}
		public AreaClass(ushort _x, ushort _y)
		{
			x = _x;
			y = _y;
		}
		public uint ActualLivingSpace
		{	
			get
			{
				// Product of the two coordinates, computed in uint, so it cannot overflow for
				// ushort inputs.
				return (uint)x * y;
			}
		}
		
		// Метод возвращает 1, когда в область можно записать объект, и 0, когда объект в область не запишется
		public bool Packing(Packaging TmpPack)
		{
			byte fl = 0;
			if (fl == 1)
			{	
				return true;
			}
			else
			{
				return false;
			}
		}
		// Метод, в котором происходит обработка свойств объекта и определнии случая его записи
		// 1 значение максимальное и соответствует расположению с координатами  начала прямоугольника объекта самыми правыми угловыми значениями.
		// 2 - максимальное с нижней левой начальной позицией
		// 3 - верхняя левая точка
		// 4 - нижняя правая точка
		public byte SpacingValue(Packaging TmpPack)
		{
			// Always returns 2, so Spacing never takes its first branch.
			byte i = 0;
			i++;
			i++;
			return i;
		}
		// Метод отвечает за размещение объекта в области в любую свободную позицию согласно правилам размещения SpacingValue
		public void Spacing(ref ushort x1, ref ushort y1, ref ushort x2, ref ushort y2, Packaging TmpPack)
		{
			switch (SpacingValue(TmpPack))
			{
				case 1:
				{
					x1 = x;
					y1 = y;
					break;
				}
				case 2:
				{
					break;
				}
					
			}
		}
	}
}

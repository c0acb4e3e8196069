/*
 * Keeps a rectangular sheet as a growing array of rectangular areas and places pieces on it one at
 * a time. Slot 0 starts as the whole sheet. Each Packing call takes the first free area, scanning
 * from slot 0 up, that holds the piece as given or turned. It shrinks that area to the piece and
 * appends the leftover strips as new free areas. ReorganisationEnd then moves each appended area
 * back so that Obm stays ascending, which makes the next scan meet smaller areas first.
 */
using System;
using System.Windows.Forms;

namespace Raskroj
{
	/// <summary>
	/// Description of DunamicArrea.
	/// </summary>
	class DunamicArrea
	{
		public ushort x, y;
		/// <summary>
		/// Index of the last used slot, not a count: it is 0 when only the whole-sheet area exists.
		/// </summary>
		public ushort PoligonArraySize;
		/// <summary>
		/// Each slot is one rectangle with its corner x and y, Width, Heigth, Obm as Width times
		/// Heigth, and ObjNum as the placed piece's Num, or 0 while free. Orientation is the corner
		/// where the next piece goes: 1 top-left, 2 bottom-left, 3 bottom-right, 4 top-right, with
		/// y growing downward as OnPaint draws it.
		/// </summary>
		public Areas3D[] PoligonArray;
		/// <summary>
		/// i must be at least 1 because slot 0 is written at once: the whole sheet as one free area
		/// with Orientation 1, e.g. 200 by 150 gives Obm 30000.
		/// </summary>
		public DunamicArrea(int i, ushort _x, ushort _y)
		{
			// Starting capacity; Packing grows the array before a placement could run past its end.
			PoligonArray = new Areas3D[i];
			PoligonArraySize = 0;
			PoligonArray[PoligonArraySize].Width = _x;
			PoligonArray[PoligonArraySize].Heigth = _y;
			PoligonArray[PoligonArraySize].ObjNum = 0;
			PoligonArray[PoligonArraySize].x = 0;
			PoligonArray[PoligonArraySize].y = 0;
			PoligonArray[PoligonArraySize].Obm = Convert.ToUInt32(_x * _y);
			PoligonArray[PoligonArraySize].Orientation = 1;
			x = _x;
			y = _y;
		}
		/// <summary>
		/// ElPer is the number of areas the last Packing call appended, which sit in the last ElPer
		/// slots. Each one moves left to keep Obm ascending, and the binary search relies on the
		/// slots before it already being in order. Example: with Obm 400, 400, 27000 and a new 2200
		/// in slot 3, the search stops at middle 1, 27000 shifts to slot 3 and 2200 lands in slot
		/// 2. ElPer 0 does nothing.
		/// </summary>
		public void ReorganisationEnd(ushort ElPer)
		{
			bool t = false;
			ushort NewNum = 0;
			float middle = 0;
			
			// Двигаем обрезки нового элемента к началу массива, чтобы сохранить возможность работать с расширенным массивом, не отправляя вырезки в конец
				for (int oo = 0; oo < ElPer; oo++)
				{
					// Walks the appended slots oldest first, e.g. PoligonArraySize 4 and ElPer 2
					// give NewNum 3, then 4. Each earlier one is already placed, so the prefix
					// before NewNum stays ordered.
					NewNum =  Convert.ToUInt16(PoligonArraySize  - ElPer + oo + 1);
					// A new area no smaller than its left neighbour is already in order and stays
					// put.
					if (PoligonArray[NewNum].Obm < PoligonArray[NewNum - 1].Obm)
					{
						//-----Вычисляем положение, при котором площадь элемента не нарушит монотонность убывания площади
						ushort a, b;
						a = 0;
						b = Convert.ToUInt16(NewNum - 1);
						t = false;
						// Binary search from slot 0 to the new area's left neighbour, which is larger
						// than it, for a slot whose area brackets the new one.
						middle = (b - a) / 2;
						do
						{
							// Stopping at middle 0 keeps the loop from running forever when no
							// slot brackets the new area.
							if (((PoligonArray[Convert.ToUInt16(middle)].Obm <= PoligonArray[NewNum].Obm) && (PoligonArray[NewNum].Obm <= PoligonArray[Convert.ToUInt16(middle) + 1].Obm)) || (middle == 0))
							{
								t = true;
							}
							else
							{
								// A slot no larger than the new area puts the bracket to the
								// right, so a moves up; otherwise b moves down.
								if (PoligonArray[Convert.ToUInt16(middle)].Obm <= PoligonArray[NewNum].Obm)
								{
									a = Convert.ToUInt16(middle);
									// (b - a) / 2 is integer division on ints, so middle always
									// holds a whole index though it is a float; with a 2 and b 7
									// the next middle is 4.
									middle = (a) + (b - a) / 2;
								}
								else
								{
									b = Convert.ToUInt16(middle);
									middle = (a) + (b - a) / 2;
								}
							}
						} while (!t);
						Areas3D j = PoligonArray[NewNum];
						a = NewNum;
						// The new area goes after a slot no larger than it, else before it.
						b = Convert.ToUInt16(PoligonArray[Convert.ToUInt16(middle)].Obm <= j.Obm ? middle + 1 : middle);
						// Shifts every slot from b to NewNum - 1 one place right, freeing slot b.
						// Slot indices change, so the numbers OnPaint prints move with the areas.
						do
						{
							PoligonArray[a] = PoligonArray[a - 1];
							a = Convert.ToUInt16(a - 1);
						}
						while (a != b);
						PoligonArray[b] = j;
					}
				}
	}
		//--------------------------------------------------------
		//- Размещение объекта на полигоне с возможной реорганизацией
		//--------------------------------------------------------
		public bool Packing(Packaging TmpPack, ushort i)
		{
			// Returns true once the piece is placed, or false when no free slot up to
			// PoligonArraySize takes it. A false result leaves everything unchanged, since Turn
			// runs only on a fit. A turn stays on TmpPack, the piece array the caller also draws.
			ushort Ob1, Ob2;
			byte flag = 0;
			bool flag2 = false;
			ushort AreaNum = 0;
			// Counts the free areas this placement appends, so ReorganisationEnd can find them at
			// the array's end.
			ushort NewAreas = 0;
			do
			{
				// Occupied slots are skipped without a size check.
				if (PoligonArray[AreaNum].ObjNum == 0)
				{
					if ((TmpPack.ObjArray[i].Width <= PoligonArray[AreaNum].Width) && (TmpPack.ObjArray[i].Heigth <= PoligonArray[AreaNum].Heigth))
					{
						flag = 1;
						flag2 = true;
					}
					else
					{
						// The turned fit is tried only after the upright one fails, e.g. a 30 by
						// 10 piece in a 10 by 40 area fits turned.
						if ((TmpPack.ObjArray[i].Width <= PoligonArray[AreaNum].Heigth) && (TmpPack.ObjArray[i].Heigth <= PoligonArray[AreaNum].Width))
						{
							TmpPack.Turn(i);
							flag = 1;
							flag2 = true;
						}
					}
				}
				if (flag == 1)
				{
					// OnPaint subtracts 1 from this to find the piece, matching Num being index +
					// 1 as MainForm sets it.
					PoligonArray[AreaNum].ObjNum = TmpPack.ObjArray[i].Num;
					// A placement appends up to two free areas, so the array grows before it runs out.
					if (PoligonArraySize + 2 >= PoligonArray.Length)
					{
						// Example: length 40 and PoligonArraySize 38 give 82 slots.
						Array.Resize(ref PoligonArray, PoligonArray.Length * 2 + 2);
					}
					switch (PoligonArray[AreaNum].Orientation)
					{
						// Piece at the area's top-left. Example: 20 by 20 in the 200 by 150 sheet
						// leaves Ob1 180 and Ob2 130. Slot 1 becomes the 20 by 130 strip under the
						// piece at y 20 with Orientation 2, slot 2 the 180 by 150 strip to its
						// right at x 20 with Orientation 3, and slot 0 shrinks to 20 by 20.
						case 1:
							{
								// The fit test guarantees the piece is no larger than the area, so
								// neither subtraction goes below zero.
								Ob1 = Convert.ToUInt16(PoligonArray[AreaNum].Width - TmpPack.ObjArray[i].Width);
								Ob2 = Convert.ToUInt16(PoligonArray[AreaNum].Heigth - TmpPack.ObjArray[i].Heigth);
								// A zero leftover adds no area, so a placement appends zero, one
								// or two free areas, and NewAreas counts them.
								if (Ob2 > 0)
								{
									PoligonArraySize ++;
									PoligonArray[PoligonArraySize].Width = TmpPack.ObjArray[i].Width;
									PoligonArray[PoligonArraySize].Heigth = Ob2;
									PoligonArray[PoligonArraySize].ObjNum = 0;
									PoligonArray[PoligonArraySize].x = PoligonArray[AreaNum].x;
									PoligonArray[PoligonArraySize].y = Convert.ToUInt16(TmpPack.ObjArray[i].Heigth + PoligonArray[AreaNum].y);
									PoligonArray[PoligonArraySize].Obm = Convert.ToUInt32(PoligonArray[PoligonArraySize].Width * PoligonArray[PoligonArraySize].Heigth);
									PoligonArray[PoligonArraySize].Orientation = 2;
									NewAreas ++;
								}
								if (Ob1 > 0)
								{
									PoligonArraySize ++;
									PoligonArray[PoligonArraySize].Width = Ob1;
									PoligonArray[PoligonArraySize].Heigth = PoligonArray[AreaNum].Heigth;
									PoligonArray[PoligonArraySize].ObjNum = 0;
									PoligonArray[PoligonArraySize].x = Convert.ToUInt16(TmpPack.ObjArray[i].Width + PoligonArray[AreaNum].x);
									PoligonArray[PoligonArraySize].y = PoligonArray[AreaNum].y;
									PoligonArray[PoligonArraySize].Obm = Convert.ToUInt32(PoligonArray[PoligonArraySize].Width * PoligonArray[PoligonArraySize].Heigth);
									PoligonArray[PoligonArraySize].Orientation = 3;
									NewAreas ++;
								}
								{
									// The occupied area keeps its corner and Orientation; only its
									// size and Obm shrink to the piece.
									PoligonArray[AreaNum].Width = TmpPack.ObjArray[i].Width;
									PoligonArray[AreaNum].Heigth = TmpPack.ObjArray[i].Heigth;
									PoligonArray[AreaNum].x = PoligonArray[AreaNum].x;
									PoligonArray[AreaNum].y = PoligonArray[AreaNum].y;
									PoligonArray[AreaNum].Obm = Convert.ToUInt32(PoligonArray[AreaNum].Width * PoligonArray[AreaNum].Heigth);
									PoligonArray[AreaNum].Orientation = PoligonArray[AreaNum].Orientation;
								}
								
								break;
							}
						// Piece at the bottom-left: the strip above keeps the area's y, and the
						// area itself moves down by Ob2. E.g. 20 by 20 in a 20 by 130 area at y 20
						// leaves a 20 by 110 strip at y 20 and the piece at y 130.
						case 2:
							{
								Ob1 = Convert.ToUInt16(PoligonArray[AreaNum].Width - TmpPack.ObjArray[i].Width);
								Ob2 = Convert.ToUInt16(PoligonArray[AreaNum].Heigth - TmpPack.ObjArray[i].Heigth);
								if (Ob2 > 0)
								{
									PoligonArraySize ++;
									PoligonArray[PoligonArraySize].Width = TmpPack.ObjArray[i].Width;
									PoligonArray[PoligonArraySize].Heigth = Ob2;
									PoligonArray[PoligonArraySize].ObjNum = 0;
									PoligonArray[PoligonArraySize].x = PoligonArray[AreaNum].x;
									PoligonArray[PoligonArraySize].y = PoligonArray[AreaNum].y;
									PoligonArray[PoligonArraySize].Obm = Convert.ToUInt32(PoligonArray[PoligonArraySize].Width * PoligonArray[PoligonArraySize].Heigth);
									PoligonArray[PoligonArraySize].Orientation = 1;
									NewAreas ++;
								}
								if (Ob1 > 0)
								{
									PoligonArraySize ++;
									PoligonArray[PoligonArraySize].Width = Ob1;
									PoligonArray[PoligonArraySize].Heigth = PoligonArray[AreaNum].Heigth;
									PoligonArray[PoligonArraySize].ObjNum = 0;
									PoligonArray[PoligonArraySize].x = Convert.ToUInt16(TmpPack.ObjArray[i].Width + PoligonArray[AreaNum].x);
									PoligonArray[PoligonArraySize].y = PoligonArray[AreaNum].y;
									PoligonArray[PoligonArraySize].Obm = Convert.ToUInt32(PoligonArray[PoligonArraySize].Width * PoligonArray[PoligonArraySize].Heigth);
									PoligonArray[PoligonArraySize].Orientation = 3;
									NewAreas ++;
								}
								{
									PoligonArray[AreaNum].Width = TmpPack.ObjArray[i].Width;
									PoligonArray[AreaNum].Heigth = TmpPack.ObjArray[i].Heigth;
									PoligonArray[AreaNum].x = PoligonArray[AreaNum].x;
									PoligonArray[AreaNum].y = Convert.ToUInt16(PoligonArray[AreaNum].y + Ob2);
									PoligonArray[AreaNum].Obm = Convert.ToUInt32(PoligonArray[AreaNum].Width * PoligonArray[AreaNum].Heigth);
									PoligonArray[AreaNum].Orientation = PoligonArray[AreaNum].Orientation;
								}
								
								break;
							}
						// Piece at the bottom-right: the strip above starts at x plus Ob1, and the
						// area moves right by Ob1 and down by Ob2.
						case 3:
							{
								Ob1 = Convert.ToUInt16(PoligonArray[AreaNum].Width - TmpPack.ObjArray[i].Width);
								Ob2 = Convert.ToUInt16(PoligonArray[AreaNum].Heigth - TmpPack.ObjArray[i].Heigth);
								if (Ob2 > 0)
								{
									PoligonArraySize ++;
									PoligonArray[PoligonArraySize].Width = TmpPack.ObjArray[i].Width;
									PoligonArray[PoligonArraySize].Heigth = Ob2;
									PoligonArray[PoligonArraySize].ObjNum = 0;
									PoligonArray[PoligonArraySize].x = Convert.ToUInt16(Ob1 + PoligonArray[AreaNum].x);
									PoligonArray[PoligonArraySize].y = PoligonArray[AreaNum].y;
									PoligonArray[PoligonArraySize].Obm = Convert.ToUInt32(PoligonArray[PoligonArraySize].Width * PoligonArray[PoligonArraySize].Heigth);
									PoligonArray[PoligonArraySize].Orientation = 4;
									NewAreas ++;
								}
								if (Ob1 > 0)
								{
									PoligonArraySize ++;
									PoligonArray[PoligonArraySize].Width = Ob1;
									PoligonArray[PoligonArraySize].Heigth = PoligonArray[AreaNum].Heigth;
									PoligonArray[PoligonArraySize].ObjNum = 0;
									PoligonArray[PoligonArraySize].x = PoligonArray[AreaNum].x;
									PoligonArray[PoligonArraySize].y = PoligonArray[AreaNum].y;
									PoligonArray[PoligonArraySize].Obm = Convert.ToUInt32(PoligonArray[PoligonArraySize].Width * PoligonArray[PoligonArraySize].Heigth);
									PoligonArray[PoligonArraySize].Orientation = 1;
									NewAreas ++;
								}
								{
									PoligonArray[AreaNum].Width = TmpPack.ObjArray[i].Width;
									PoligonArray[AreaNum].Heigth = TmpPack.ObjArray[i].Heigth;
									PoligonArray[AreaNum].x = Convert.ToUInt16(Ob1 + PoligonArray[AreaNum].x);
									PoligonArray[AreaNum].y = Convert.ToUInt16(PoligonArray[AreaNum].y + Ob2);
									PoligonArray[AreaNum].Obm = Convert.ToUInt32(PoligonArray[AreaNum].Width * PoligonArray[AreaNum].Heigth);
									PoligonArray[AreaNum].Orientation = PoligonArray[AreaNum].Orientation;
								}
								
								break;
							}
							
						// Piece at the top-right: the strip below starts at y plus the piece
						// height, and the area moves right by Ob1.
						case 4:
							{
								
								Ob1 = Convert.ToUInt16(PoligonArray[AreaNum].Width - TmpPack.ObjArray[i].Width);
								Ob2 = Convert.ToUInt16(PoligonArray[AreaNum].Heigth - TmpPack.ObjArray[i].Heigth);
								if (Ob2 > 0)
								{
									PoligonArraySize ++;
									PoligonArray[PoligonArraySize].Width = TmpPack.ObjArray[i].Width;
									PoligonArray[PoligonArraySize].Heigth = Ob2;
									PoligonArray[PoligonArraySize].ObjNum = 0;
									PoligonArray[PoligonArraySize].x = Convert.ToUInt16(Ob1 + PoligonArray[AreaNum].x);
									PoligonArray[PoligonArraySize].y = Convert.ToUInt16(PoligonArray[AreaNum].y + TmpPack.ObjArray[i].Heigth);
									PoligonArray[PoligonArraySize].Obm = Convert.ToUInt32(PoligonArray[PoligonArraySize].Width * PoligonArray[PoligonArraySize].Heigth);
									PoligonArray[PoligonArraySize].Orientation = 3;
									NewAreas ++;
								}
								if (Ob1 > 0)
								{
									PoligonArraySize ++;
									PoligonArray[PoligonArraySize].Width = Ob1;
									PoligonArray[PoligonArraySize].Heigth = PoligonArray[AreaNum].Heigth;
									PoligonArray[PoligonArraySize].ObjNum = 0;
									PoligonArray[PoligonArraySize].x = PoligonArray[AreaNum].x;
									PoligonArray[PoligonArraySize].y = PoligonArray[AreaNum].y;
									PoligonArray[PoligonArraySize].Obm = Convert.ToUInt32(PoligonArray[PoligonArraySize].Width * PoligonArray[PoligonArraySize].Heigth);
									PoligonArray[PoligonArraySize].Orientation = 1;
									NewAreas ++;
								}
								{
									PoligonArray[AreaNum].Width = TmpPack.ObjArray[i].Width;
									PoligonArray[AreaNum].Heigth = TmpPack.ObjArray[i].Heigth;
									PoligonArray[AreaNum].x = Convert.ToUInt16(Ob1 + PoligonArray[AreaNum].x);
									PoligonArray[AreaNum].y = PoligonArray[AreaNum].y;
									PoligonArray[AreaNum].Obm = Convert.ToUInt32(PoligonArray[AreaNum].Width * PoligonArray[AreaNum].Heigth);
									PoligonArray[AreaNum].Orientation = PoligonArray[AreaNum].Orientation;
								}
								
								break;
							}
					}
					flag2 = true;
				}
				// After a placement flag2 is already set, so the loop ends here; otherwise the
				// scan stops once slot PoligonArraySize itself has been checked.
				if (PoligonArraySize > AreaNum)
				{
					AreaNum ++;
				}
				else
				{
					flag2 = true;
				}
				
			}
			while (!flag2);
			if (flag == 1)
			{
				ReorganisationEnd(NewAreas);
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}

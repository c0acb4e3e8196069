/*
 * Drives DunamicArrea.Packing directly, using pieces filled the same way MainForm fills them, then
 * reads PoligonArray slots 0 through PoligonArraySize inclusive. The tests check that placed
 * pieces stay inside the sheet without overlapping and that slots grow past the count given to the
 * constructor. They also check that free areas come out in a fixed order, that a piece is turned
 * when only the turned form fits, and that a refused piece leaves every slot untouched.
 */
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Raskroj.Tests
{
	// DunamicArrea.Packing с упаковкой, заполненной так же, как её заполняет MainForm.
	public class PackingTests
	{
		static Packaging Pieces(int count, ushort width, ushort heigth)
		{
			Packaging pack = new Packaging(count);
			for (int i = 0; i < count; i++)
			{
				pack.ObjArray[i].Width = width;
				pack.ObjArray[i].Heigth = heigth;
				pack.ObjArray[i].ObjColor = Color.Coral;
				// Numbers start at 1 because an ObjNum of 0 marks a free slot.
				pack.ObjArray[i].Num = (ushort)(i + 1);
			}
			return pack;
		}

		[Fact]
		public void TwentyPiecesLieInsideTheSheetWithoutOverlap()
		{
			Packaging pack = Pieces(20, 20, 20);
			DunamicArrea sheet = new DunamicArrea(40, 200, 150);
			for (ushort i = 0; i < 20; i++)
				Assert.True(sheet.Packing(pack, i));

			// Indexed by ObjNum, so entry 0 stays unused; requiring an entry to still be
			// Rectangle.Empty before filling it proves each number occurs once.
			Rectangle[] placed = new Rectangle[21];
			for (int i = 0; i <= sheet.PoligonArraySize; i++)
			{
				Areas3D a = sheet.PoligonArray[i];
				Assert.Equal((uint)(a.Width * a.Heigth), a.Obm);
				if (a.ObjNum == 0)
					continue;
				Assert.Equal(Rectangle.Empty, placed[a.ObjNum]);
				placed[a.ObjNum] = new Rectangle(a.x, a.y, a.Width, a.Heigth);
			}
			for (int n = 1; n <= 20; n++)
			{
				Assert.Equal(new Size(20, 20), placed[n].Size);
				Assert.True(new Rectangle(0, 0, 200, 150).Contains(placed[n]));
				for (int m = 1; m < n; m++)
					Assert.False(placed[n].IntersectsWith(placed[m]), n + " overlaps " + m);
			}
		}

		[Fact]
		public void LargeSheetTakesPiecesPastItsStartingSlots()
		{
			Packaging pack = Pieces(5, 10, 10);
			DunamicArrea sheet = new DunamicArrea(2, 300, 300);
			for (ushort i = 0; i < 5; i++)
				Assert.True(sheet.Packing(pack, i));
			// 87000 = 300 × 290 out of the 90000 sheet; it is the only slot value checked.
			Assert.Equal(87000u, sheet.PoligonArray[sheet.PoligonArraySize].Obm);
		}

		// Площади участков листа 100×100 по порядку слотов после укладки кусков (ширина, высота, ...); зависание - провал.
		static uint[] AreasAfter(params ushort[] sizes)
		{
			Packaging pack = Pieces(sizes.Length / 2, 0, 0);
			for (int i = 0; i < sizes.Length / 2; i++)
			{
				pack.ObjArray[i].Width = sizes[2 * i];
				pack.ObjArray[i].Heigth = sizes[2 * i + 1];
			}
			DunamicArrea sheet = new DunamicArrea(40, 100, 100);
			// Packing runs on a task so that an endless loop inside it fails the test after 5 s
			// instead of blocking the run; its return values are ignored here.
			Assert.True(Task.Run(() =>
			{
				for (ushort i = 0; i < pack.ObjArray.Length; i++)
					sheet.Packing(pack, i);
			}).Wait(5000), "Packing hangs");
			return sheet.PoligonArray.Take(sheet.PoligonArraySize + 1).Select(a => a.Obm).ToArray();
		}

		[Fact]
		public void NewAreasAreSortedInAfterASmallerArea()
		{
			// Each expected list sums to 10000, the whole 100 × 100 sheet; in the first, 1800 = 30
			// × 60 and 500 = 50 × 10 match the two pieces, which sit between free areas.
			Assert.Equal(new uint[] { 1200, 1800, 500, 2000, 4500 }, AreasAfter(30, 60, 50, 10));
			Assert.Equal(new uint[] { 200, 800, 1200, 1600, 1800, 2000, 2400 }, AreasAfter(10, 20, 30, 40, 40, 60));
		}

		[Fact]
		public void PieceThatFitsOnlyTurnedIsTurnedAndPlaced()
		{
			Packaging pack = Pieces(1, 80, 30);
			DunamicArrea sheet = new DunamicArrea(40, 50, 100);
			Assert.True(sheet.Packing(pack, 0));
			// Packing swaps the stored width and height of a turned piece inside the caller's
			// Packaging.
			Assert.Equal(30, pack.ObjArray[0].Width);
			Assert.Equal(80, pack.ObjArray[0].Heigth);
			Areas3D a = sheet.PoligonArray[System.Array.FindIndex(sheet.PoligonArray, s => s.ObjNum == 1)];
			Assert.Equal(new Rectangle(0, 0, 30, 80), new Rectangle(a.x, a.y, a.Width, a.Heigth));
		}

		[Fact]
		public void PieceLargerThanEveryFreeAreaIsRefused()
		{
			Packaging pack = Pieces(2, 150, 100);
			DunamicArrea sheet = new DunamicArrea(40, 200, 150);
			Assert.True(sheet.Packing(pack, 0));
			// Areas3D is a struct, so the cloned array is an independent copy of every slot for
			// the element-wise comparison below.
			Areas3D[] before = (Areas3D[])sheet.PoligonArray.Clone();
			ushort size = sheet.PoligonArraySize;
			Assert.False(sheet.Packing(pack, 1));
			Assert.Equal(size, sheet.PoligonArraySize);
			Assert.Equal(before, sheet.PoligonArray);
		}
	}
}

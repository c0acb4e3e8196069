/*
 * Shows a MainForm, renders it into a bitmap and counts the Azure pixels inside the 200×150
 * rectangle at (50, 150), which the tests read as sheet not yet covered. The tests pin the sheet's
 * edges. They require each of twenty button presses to cover more sheet and a twenty-first press
 * to change nothing. They also require a blank X_Poly box to leave no Azure sheet drawn.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Raskroj.Tests
{
	// Окно рисуется в bitmap (под Mono - его клиентская часть) и читается обратно; лист лежит от точки (50, 150).
	public class MainFormTests
	{
		static Bitmap Draw(MainForm form)
		{
			Bitmap bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
			form.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
			return bmp;
		}

		/// <summary>
		/// Scans x 50..249 and y 150..299, so at most 30000 pixels can count. Comparing through
		/// ToArgb checks only the color value, not whether the Color was built as the named Azure.
		/// </summary>
		static int AzureOnSheet(Bitmap bmp)
		{
			int n = 0;
			for (int x = 50; x < 250; x++)
				for (int y = 150; y < 300; y++)
					if (bmp.GetPixel(x, y).ToArgb() == Color.Azure.ToArgb())
						n++;
			return n;
		}

		static Button Button(MainForm form)
		{
			// Searches nested controls too; indexing [0] throws if no control has that name.
			return (Button)form.Controls.Find("TestButton", true)[0];
		}

		[Fact]
		public void StartPaintsTheSheetFromThePolyBoxes()
		{
			using (MainForm form = new MainForm())
			{
				form.Show();
				using (Bitmap bmp = Draw(form))
				{
					// The last pixel inside the sheet must be Azure, while pixels just past its
					// right and bottom edges must not be.
					Assert.Equal(Color.Azure.ToArgb(), bmp.GetPixel(249, 299).ToArgb());
					Assert.NotEqual(Color.Azure.ToArgb(), bmp.GetPixel(251, 200).ToArgb());
					Assert.NotEqual(Color.Azure.ToArgb(), bmp.GetPixel(150, 301).ToArgb());
				}
			}
		}

		[Fact]
		public void EachPressPacksTheNextPieceUntilAllTwentyLie()
		{
			using (MainForm form = new MainForm())
			{
				form.Show();
				int azure;
				using (Bitmap bmp = Draw(form))
					azure = AzureOnSheet(bmp);
				for (int press = 1; press <= 20; press++)
				{
					Button(form).PerformClick();
					using (Bitmap bmp = Draw(form))
					{
						int now = AzureOnSheet(bmp);
						Assert.True(now < azure, "press " + press + " drew no new piece");
						azure = now;
					}
				}
				// 200 × 150 = 30000 sheet pixels, minus twenty 20 × 20 pieces = 8000, leaves at
				// most 22000 Azure pixels.
				Assert.True(azure <= 200 * 150 - 20 * 20 * 20);
				Button(form).PerformClick();
				using (Bitmap bmp = Draw(form))
					Assert.Equal(azure, AzureOnSheet(bmp));
			}
		}

		[Fact]
		public void EmptyPolyBoxStopsPaintingQuietly()
		{
			using (MainForm form = new MainForm())
			{
				form.Show();
				form.Controls.Find("X_Poly", true)[0].Text = "";
				using (Bitmap bmp = Draw(form))
					Assert.Equal(0, AzureOnSheet(bmp));
			}
		}
	}
}

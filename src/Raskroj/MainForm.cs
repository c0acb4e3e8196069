/*
 * Shows a window where each button press places the next of twenty pieces on a sheet and redraws
 * the result. The first press reads the sheet size from the Poly boxes and fills the pieces in
 * Объекты. Each press hands piece ТекущийОбъект to Полигон.Packing and advances the count. OnPaint
 * reads both objects to draw the sheet, a column of the pieces, and every area slot with its
 * placed piece.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Raskroj
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button TestButton;
		private System.Windows.Forms.TextBox X_Obj;
		private System.Windows.Forms.TextBox Y_Obj;
		
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox X_Poly;
		private System.Windows.Forms.TextBox Y_Poly;
		
		/// <summary>
		/// Sizes Объекты and bounds both the drawing loop and the presses that place anything; it
		/// is also every piece's side length.
		/// </summary>
		private const int КоличествоОбъектов = 20;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TestButton = new System.Windows.Forms.Button();
			this.X_Obj = new System.Windows.Forms.TextBox();
			this.Y_Obj = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.X_Poly = new System.Windows.Forms.TextBox();
			this.Y_Poly = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// TestButton
			// 
			this.TestButton.Location = new System.Drawing.Point(2, 3);
			this.TestButton.Name = "TestButton";
			this.TestButton.Size = new System.Drawing.Size(246, 23);
			this.TestButton.TabIndex = 0;
			this.TestButton.Text = "Влезает или нет";
			this.TestButton.UseVisualStyleBackColor = true;
			this.TestButton.Click += new System.EventHandler(this.TestButton_Click);
			// 
			// X_Obj
			// 
			this.X_Obj.Location = new System.Drawing.Point(6, 19);
			this.X_Obj.Name = "X_Obj";
			this.X_Obj.Size = new System.Drawing.Size(100, 20);
			this.X_Obj.TabIndex = 1;
			this.X_Obj.Text = "60";
			// 
			// Y_Obj
			// 
			this.Y_Obj.Location = new System.Drawing.Point(6, 45);
			this.Y_Obj.Name = "Y_Obj";
			this.Y_Obj.Size = new System.Drawing.Size(100, 20);
			this.Y_Obj.TabIndex = 2;
			this.Y_Obj.Text = "40";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.X_Obj);
			this.groupBox1.Controls.Add(this.Y_Obj);
			this.groupBox1.Location = new System.Drawing.Point(2, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(114, 80);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Obj";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.X_Poly);
			this.groupBox2.Controls.Add(this.Y_Poly);
			this.groupBox2.Location = new System.Drawing.Point(134, 32);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(114, 80);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Poly";
			// 
			// X_Poly
			// 
			this.X_Poly.Location = new System.Drawing.Point(6, 19);
			this.X_Poly.Name = "X_Poly";
			this.X_Poly.Size = new System.Drawing.Size(100, 20);
			this.X_Poly.TabIndex = 1;
			this.X_Poly.Text = "200";
			// 
			// Y_Poly
			// 
			this.Y_Poly.Location = new System.Drawing.Point(6, 45);
			this.Y_Poly.Name = "Y_Poly";
			this.Y_Poly.Size = new System.Drawing.Size(100, 20);
			this.Y_Poly.TabIndex = 2;
			this.Y_Poly.Text = "150";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(593, 582);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.TestButton);
			this.Name = "MainForm";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#region Something
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Sizes, colours and Num stay at their defaults until the first press fills them. Packing
		/// may swap a piece's sides through Turn.
		/// </summary>
		Packaging Объекты = new Packaging(КоличествоОбъектов);
		/// <summary>
		/// Forty area slots for a 200-by-150 sheet, the default text in X_Poly and Y_Poly; the first press lays it out anew from them.
		/// </summary>
		DunamicArrea Полигон = new DunamicArrea(40, 200, 150);
		//----------------
		//-Определение текущего размера упаковки
		//-----------------
		ushort ТекущийОбъект = 0;
		
		#endregion //Something
		
		
		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		
		
		/// <summary>
		/// Draws the sheet at (50, 150), sized from the current text of X_Poly and Y_Poly. Then it
		/// draws a column of all pieces to its right, then each area slot offset by the same
		/// origin.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			int Xп = 50;
			int Yп = 150;
			int byfer = 110;
			// Any exception, for example from Poly text that Convert.ToInt16 cannot read, stops
			// the painting at that point and is dropped.
			try
			{
				Graphics formGraphics = e.Graphics;
				// объявляем объект типа Rectangle класса полигон
				Rectangle Pol = new Rectangle(Xп, Yп, Convert.ToInt16(X_Poly.Text), Convert.ToInt16(Y_Poly.Text));
				// отрисовываем полигон
				formGraphics.FillRectangle(Brushes.Azure, Pol);
				// в цикле рисуем для проверки соседний полигон с набором объектов
				for (int i = 0;i < КоличествоОбъектов; i++)
				{
					// Row i sits at y 110 times i, e.g. row 2 at 220, and byfer pixels past the
					// sheet's right edge.
					Rectangle Obj = new Rectangle(Xп + byfer + Convert.ToInt16(X_Poly.Text), byfer * i, Объекты.ObjArray[i].Heigth, Объекты.ObjArray[i].Width);
					using (SolidBrush Кисть = new SolidBrush(Объекты.ObjArray[i].ObjColor)) formGraphics.FillRectangle(Кисть, Obj);
				}
				
				// рисуем объекты, полученные в результате упаковки
				// Runs to PoligonArraySize inclusive because that field holds the last used index,
				// not a count.
				for (int i = 0; i <= Полигон.PoligonArraySize; i++)
				{
					Rectangle Области = new Rectangle(Xп + Полигон.PoligonArray[i].x, Yп + Полигон.PoligonArray[i].y, Полигон.PoligonArray[i].Width, Полигон.PoligonArray[i].Heigth);
					if (Полигон.PoligonArray[i].ObjNum != 0)
					{
						// ObjNum is the piece's Num, which is index + 1, so ObjNum - 1 finds it in
						// ObjArray; the white label prints that index.
						Rectangle Объект = new Rectangle(Xп + Полигон.PoligonArray[i].x, Yп + Полигон.PoligonArray[i].y, Объекты.ObjArray[Полигон.PoligonArray[i].ObjNum - 1].Width, Объекты.ObjArray[Полигон.PoligonArray[i].ObjNum - 1].Heigth);
						using (SolidBrush Кисть = new SolidBrush(Объекты.ObjArray[Полигон.PoligonArray[i].ObjNum - 1].ObjColor)) formGraphics.FillRectangle(Кисть, Объект);
						formGraphics.DrawString(Convert.ToString(Полигон.PoligonArray[i].ObjNum - 1), this.Font, Brushes.White, Xп + Полигон.PoligonArray[i].x, Yп + Полигон.PoligonArray[i].y);		
					}
					// The outline comes after the fill so it stays visible over the piece.
					formGraphics.DrawRectangle(Pens.Black, Области);
					// The red label gives the slot index and its Orientation, e.g. 2.3, and
					// follows the slot when ReorganisationEnd moves it.
					formGraphics.DrawString(Convert.ToString(i) + "." + Полигон.PoligonArray[i].Orientation, this.Font, Brushes.Tomato, Xп + Полигон.PoligonArray[i].x + 10, Yп + Полигон.PoligonArray[i].y);
				}
			}
			catch(Exception)
			{
			}
		}
		
		void TestButton_Click(object sender, System.EventArgs e)
		{
			// Invalidate only marks the form for repainting; the paint runs after this handler
			// returns, so it shows the placement made below.
			this.Invalidate();
			// After the twentieth piece, presses only repaint.
			if (ТекущийОбъект >= КоличествоОбъектов)
			{
				return;
			}
			// The sheet and the pieces are filled in on the first press only; every piece is a 20-by-20 square.
			if (ТекущийОбъект == 0)
			{
				// Text in the Poly boxes that is no size keeps the 200-by-150 sheet.
				if (ushort.TryParse(X_Poly.Text, out ushort Ширина) && ushort.TryParse(Y_Poly.Text, out ushort Высота))
				{
					// Placing then starts from one free area of the typed size.
					Полигон = new DunamicArrea(40, Ширина, Высота);
				}
				// создаем объекты, которые нам нужно упаковать, с некоторыми характеристиками
				Объекты.ObjArray[0].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[0].Width = КоличествоОбъектов;
				Объекты.ObjArray[0].ObjColor = Color.Chocolate;
				Объекты.ObjArray[0].Num = 1;
				Объекты.ObjArray[1].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[1].Width = КоличествоОбъектов;
				Объекты.ObjArray[1].ObjColor = Color.DarkViolet;
				Объекты.ObjArray[1].Num = 2;
				Объекты.ObjArray[2].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[2].Width = КоличествоОбъектов;
				Объекты.ObjArray[2].ObjColor = Color.Blue;
				Объекты.ObjArray[2].Num = 3;
				Объекты.ObjArray[3].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[3].Width = КоличествоОбъектов;
				Объекты.ObjArray[3].ObjColor = Color.Crimson;
				Объекты.ObjArray[3].Num = 4;
				Объекты.ObjArray[4].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[4].Width = КоличествоОбъектов;
				Объекты.ObjArray[4].ObjColor = Color.Coral;
				Объекты.ObjArray[4].Num = 5;
				Объекты.ObjArray[5].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[5].Width = КоличествоОбъектов;
				Объекты.ObjArray[5].ObjColor = Color.DarkBlue;
				Объекты.ObjArray[5].Num = 6;
				Объекты.ObjArray[6].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[6].Width = КоличествоОбъектов;
				Объекты.ObjArray[6].ObjColor = Color.DarkViolet;
				Объекты.ObjArray[6].Num = 7;
				Объекты.ObjArray[7].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[7].Width = КоличествоОбъектов;
				Объекты.ObjArray[7].ObjColor = Color.Blue;
				Объекты.ObjArray[7].Num = 8;
				Объекты.ObjArray[8].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[8].Width = КоличествоОбъектов;
				Объекты.ObjArray[8].ObjColor = Color.Crimson;
				Объекты.ObjArray[8].Num = 9;
				Объекты.ObjArray[9].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[9].Width = КоличествоОбъектов;
				Объекты.ObjArray[9].ObjColor = Color.Coral;
				Объекты.ObjArray[9].Num = 10;
				Объекты.ObjArray[10].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[10].Width = КоличествоОбъектов;
				Объекты.ObjArray[10].ObjColor = Color.DarkViolet;
				Объекты.ObjArray[10].Num = 11;
				Объекты.ObjArray[11].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[11].Width = КоличествоОбъектов;
				Объекты.ObjArray[11].ObjColor = Color.Blue;
				Объекты.ObjArray[11].Num = 12;
				Объекты.ObjArray[12].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[12].Width = КоличествоОбъектов;
				Объекты.ObjArray[12].ObjColor = Color.Crimson;
				Объекты.ObjArray[12].Num = 13;
				Объекты.ObjArray[13].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[13].Width = КоличествоОбъектов;
				Объекты.ObjArray[13].ObjColor = Color.Coral;
				Объекты.ObjArray[13].Num = 14;
				Объекты.ObjArray[14].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[14].Width = КоличествоОбъектов;
				Объекты.ObjArray[14].ObjColor = Color.Coral;
				Объекты.ObjArray[14].Num = 15;
				Объекты.ObjArray[15].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[15].Width = КоличествоОбъектов;
				Объекты.ObjArray[15].ObjColor = Color.DarkBlue;
				Объекты.ObjArray[15].Num = 16;
				Объекты.ObjArray[16].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[16].Width = КоличествоОбъектов;
				Объекты.ObjArray[16].ObjColor = Color.DarkViolet;
				Объекты.ObjArray[16].Num = 17;
				Объекты.ObjArray[17].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[17].Width = КоличествоОбъектов;
				Объекты.ObjArray[17].ObjColor = Color.Blue;
				Объекты.ObjArray[17].Num = 18;
				Объекты.ObjArray[18].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[18].Width = КоличествоОбъектов;
				Объекты.ObjArray[18].ObjColor = Color.Crimson;
				Объекты.ObjArray[18].Num = 19;
				Объекты.ObjArray[19].Heigth = КоличествоОбъектов;
				Объекты.ObjArray[19].Width = КоличествоОбъектов;
				Объекты.ObjArray[19].ObjColor = Color.Coral;
				Объекты.ObjArray[19].Num = 20;
				
				
				
				
				
			}
			//-------------------------------------------------------
			//-- Пытаемся уложить объекты в прямоугольный полигон
			//-------------------------------------------------------
			Полигон.Packing(Объекты, ТекущийОбъект);
			// The count advances even when Packing returns false, so a piece that fits nowhere is
			// skipped for good.
			ТекущийОбъект++;
			
		}
		/// <summary>
		/// Wired to Load by InitializeComponent; it does nothing.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			
		}
	}
}

using System;
using System.Windows.Forms;

namespace Raskroj
	{
		internal static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
	{
		Application.EnableVisualStyles();
		// Must run before any form is created, which is why it comes ahead of Application.Run.
		Application.SetCompatibleTextRenderingDefault(false);

		Application.Run(new MainForm());
		}
		}
		}

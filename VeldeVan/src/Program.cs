/*
 * Starts the Windows Forms application with visual styles and runs frmMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace VeldeVan
{
	/// <summary>
	/// アプリケーションのメイン エントリ ポイントです。
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain());
		}
	}
}

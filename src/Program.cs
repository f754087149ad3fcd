/*
 * Runs Main_Frm's message loop on an STA thread, as Clipboard needs.
 */
using System;
using System.Windows.Forms;

namespace PocketMc
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new Main_Frm());
		}
	}
}

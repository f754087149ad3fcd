using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PocketMc
{
	public class Tools
	{
		/// <summary>
		/// Affiche sur APicture l'image dont ABase64 est le texte base64 (colonne image de t_image).
		/// </summary>
		public static void FillImageFromBase64String(PictureBox APicture, string ABase64)
		{
			MemoryStream Lstream = new MemoryStream(Convert.FromBase64String(ABase64));
			APicture.Image = new Bitmap(Lstream);
			APicture.Visible = true;
		}
	}
}

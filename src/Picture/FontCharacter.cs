using Oaip.Picture.Picturetypes;
using System.Drawing;
using System.Drawing.Imaging;

using Tao.OpenGl;

namespace Oaip.Picture {
    /// <summary> Character with OpenGL ID and set size. </summary>
    public class FontCharacter {
        /// <summary>
        /// The size is the measured pixel size of the rendered string, which the caller uses to
        /// place the texture.
        /// </summary>
        public int CharWidth, CharHeight;
		/// <summary>
		/// Each character takes a new texture ID from the shared pool when the object is created,
		/// before the constructor body runs.
		/// </summary>
		public int CharacterID = OpenGlTextureID.NextID();

        /// <summary> Constructor. </summary>
        public FontCharacter(string character, int size, Color color, Color background) {
            Log.Trace(character, size, color, background);
            BindOnscreenInformationsToTexture(character, size, color, background);
        }

        /// <summary> Binds information string to OpenGL memory. </summary>
        private void BindOnscreenInformationsToTexture(string text, int size, Color color, Color background) {
            Log.Trace(text, size, color, background);
            Bitmap img = GetStringAsBitmap(text, size, color, background);
            Log.Debug("size={0}x{1}", img.Width, img.Height);
            CharWidth = img.Width;
            CharHeight = img.Height;

            // put into OpenGL memory
            TypeHandler.BindBitmapToID(img, CharacterID);
            // The bitmap can be disposed once it has been uploaded, because the texture now holds
            // the pixels.
            img.Dispose();
            // These filter settings apply to the texture that is currently bound, so they must
            // come after the bind call.
            Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER, Gl.GL_LINEAR);
            Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MIN_FILTER, Gl.GL_LINEAR);
        }

        /// <summary> Helper function: Converts a string to ABitmap with alpha channel. </summary>
        /// <param name="str"> string to convert </param>
        /// <param name="size"> font size to use </param>
        /// <param name="color"> color to use for the font </param>
        /// <param name="background"> color to use for the background </param>
        private Bitmap GetStringAsBitmap(string str, int size, Color color, Color background) {
            Log.Trace(str, size, color, background);
            Bitmap bm = null;
            Graphics gr = null;
            System.Drawing.Font font = new System.Drawing.Font("SansSerif", size);
            // A 1x1 bitmap is made only to get a Graphics for measuring; the real bitmap is
            // created once the size is known.
            bm = new Bitmap(1, 1, PixelFormat.Format32bppArgb);
            gr = Graphics.FromImage(bm);
            SizeF strSize = gr.MeasureString(str, font);
            // Casting to int cuts off the fraction, so a width of 12.7 gives 12 pixels and the
            // last partial pixel column is clipped.
            int w = (int) strSize.Width;
            int h = (int) strSize.Height;
            gr.Dispose();
            bm.Dispose();
            bm = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            gr = Graphics.FromImage(bm);
            // Fill the background
            using (SolidBrush brush = new SolidBrush(background)) gr.FillRectangle(brush, new Rectangle(0, 0, w, h));
            // Draw the text with the SolidBrush
            using (SolidBrush brush = new SolidBrush(color)) gr.DrawString(str, font, brush, 0, 0);
            // Only the bitmap is handed on; the GDI+ objects used to draw it are released here.
            gr.Dispose();
            font.Dispose();
            return bm;
        }


    }
}

using System;
using Tao.OpenGl;
using Oaip.Picture.Picturetypes;

namespace Oaip.Picture
{
    public class Picture
    {
        /// <summary>
        /// The path of the picture source-file
        /// </summary>
        public string Path = "";
        /// <summary>
        /// Brightness for the picture
        /// </summary>
        public float Light = 1;
        
        /// <summary>
        /// The width of the picture
        /// </summary>
        public int PictureWidth;

        /// <summary>
        /// The height of the picture
        /// </summary>
        public int PictureHeight;

        /// <summary>
        /// The picture-aspect (x:y)
        /// </summary>
        public double PictureAspect = 1;

        /// <summary>
        /// The pictures id
        /// </summary>
        public int PictureID = OpenGlTextureID.NextID();

        /// <summary>
        /// Rotation-Angle in Plane (z/x-axis)
        /// </summary>
        public double PositionRotatePlane = 0;
        
        /// <summary>
        /// Rotation-Angle - vertical (x/y/z-axis)
        /// </summary>
        public double PositionRotateVertical = 0;
        
        /// <summary>
        /// Rotation-Angle - horizontal (x/y/z-axis)
        /// </summary>
        public double PositionRotateHorizontal = 0;
        
        /// <summary>
        /// Position horizontal
        /// </summary>
        public double PositionHorizontal = 0;

        /// <summary>
        /// Position vertical
        /// </summary>
        public double PositionVertical = 0;
		
		private double positionZoom = 0;

        /// <summary>
        /// Get the flag, if the picture is in a 90° rotated state
        /// </summary>
        public bool Rotated
        {
            // True when the angle is about an odd multiple of 90 degrees. 90 gives 0.5 and is
            // true. 180 gives 1 and is false. 45 gives 0.25 and is false. Math.Abs makes negative
            // angles behave the same way.
            get { double halfTurns = this.PositionRotatePlane / 180; return Math.Abs(halfTurns - ((int)halfTurns)) > 0.25; }
        }

        /// <summary>
        /// The pictures zoom size, automatically limited to the range from -9 to 5.
        /// </summary>
        public double PositionZoom
        {
            get
            {
                return this.positionZoom;
            }
            // Clamps to the range -9 to 5. Reset also goes through this setter.
            set
            {
                if (value > 5)
                {
                    this.positionZoom = 5;
                }
                else if (value < -9)
                {
                    this.positionZoom = -9;
                }
                else
                {
                    this.positionZoom = value;
                }
            }
        }
		
        /// <summary>
        /// The pictures cache
        /// </summary>
        public PictureCache pictureCache;

        /// <summary>
        /// Initialize the image, load textures
        /// </summary>
        /// <param name="path">The source path and filename of the image</param>
        public Picture(string path, PictureCache cache)
        {
			// PictureID is already allocated by its field initializer, so Load can bind the
			// texture to it.
			Log.Trace(path, cache);
            try
            {
                this.Load(path);
            }
            catch
            {
                // An unreadable file gives its texture ID back to the pool.
                OpenGlTextureID.FreeID(PictureID);
                throw;
            }
            this.pictureCache = cache;
        }

        /// <summary>
        /// Free the texture id of the given picture
        /// </summary>        
        public static void Free(Picture picture)
        {
			// A null picture is ignored.
			Log.Trace(picture);
            if (picture != null)
            {
                OpenGlTextureID.FreeID(picture.PictureID);
            }
        }

        /// <summary>
        /// Reset the image to original state
        /// </summary>
        public void Reset()
        {
			Log.Trace();
            this.PositionRotatePlane = 0;
            this.PositionRotateHorizontal = 0;
            this.PositionRotateVertical = 0;
            this.PositionHorizontal = 0;
            this.PositionVertical = 0;
            this.PositionZoom = 0;
            this.Light = 1;
        }

        public double XOffsetToPixel(double offset)
        {
			Log.Trace(offset);
			return XOffsetToPixel(offset, this.PositionZoom);
        }
        
        public double XOffsetToPixel(double offset, double zoom)
        {
			Log.Trace(offset, zoom);
            // Inverse of XPixelToOffset, where 4/3 is the view width factor. At zoom 0, offset 0
            // gives pixel 0.
            return (((-offset / (4.0 / 3.0)) - (Math.Pow(2, zoom) - 1)) / 2) * this.PictureWidth;
        }
        
        public double YOffsetToPixel(double offset)
        {
			Log.Trace(offset);
			return YOffsetToPixel(offset, this.PositionZoom);
        }
        
        public double YOffsetToPixel(double offset, double zoom)
        {
			Log.Trace(offset, zoom);
            // Inverse of YPixelToOffset. Unlike X, it has no sign flip and no 4/3 factor.
            return ((offset - (Math.Pow(2, zoom) - 1)) / 2) * this.PictureHeight;
        }
        public double XPixelToOffset(double pixel) 
        {
			Log.Trace(pixel);
			return XPixelToOffset(pixel, this.PositionZoom);
        }

		public double XPixelToOffset(double pixel, double zoom) 
		{
			Log.Trace(pixel, zoom);
			// Divides by PictureWidth, so a width of 0 gives infinity or NaN.
			return -1.3333333333333333 * (Math.Pow(2, zoom) - 1 + 2 * (pixel / PictureWidth));
		}

        public double YPixelToOffset(double pixel) 
        {
			Log.Trace(pixel);
			return YPixelToOffset(pixel, this.PositionZoom);
        }

		public double YPixelToOffset(double pixel, double zoom) 
		{
			Log.Trace(pixel, zoom);
			return Math.Pow(2, zoom) - 1 + 2 * (pixel / PictureHeight);
		}

        public double ScreenWidth() 
        {
			Log.Trace();
			// Each zoom step doubles or halves the size. Zoom 1 on a 100-pixel-wide picture gives
			// 200.
			return Math.Pow(2, PositionZoom) * PictureWidth;
        }

        public double ScreenHeight() 
        {
            Log.Trace();
            return Math.Pow(2, PositionZoom) * PictureHeight;
        }

        /// <summary>
        /// Loads the picture from the specified path.
        /// </summary>
        /// <param name="path">The picture path</param>
        public void Load(string path)
        {            
			Log.Trace(path);
            Path = path;

			// Throws NoHandlerFoundException when no handler is registered for the extension.
			TypeHandler handler = HandlerRegistry.GetHandlerForFile(path);

            // Set the picture file and code
            handler.Path = path;
            handler.BindTextureToID(PictureID);

            // From the handler, get the info about width and height of the picture
            PictureWidth = handler.Width;
            PictureHeight = handler.Height;
            // A PictureHeight of 0 makes the aspect infinite or NaN.
            PictureAspect = (double)PictureWidth / PictureHeight;
        }
		
        /// <summary>
        /// Displays the picture.
        /// </summary>
        public void DisplayPicture()
        {            
			Log.Trace();
            Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_DIFFUSE, new float[] { this.Light, this.Light, this.Light, 1 });
            Gl.glPushMatrix();
            
            // Depth testing is off so the quad is drawn regardless of depth, and it is enabled
            // again afterwards.
            Gl.glDisable(Gl.GL_DEPTH_TEST);
            Gl.glEnable(Gl.GL_TEXTURE_2D);
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, PictureID);
            
			// The zoom sets the distance from the viewer: 2^zoom, so zoom 0 is 1 unit away and
			// zoom 1 is 2.
			Gl.glTranslated(PositionHorizontal, PositionVertical, -Math.Pow(2, PositionZoom));
            
            // Rotations apply in plane, vertical, then horizontal order, so changing this order
            // changes the combined orientation.
            Gl.glRotated(PositionRotatePlane, 0, 0, 1);
            Gl.glRotated(PositionRotateVertical, 0, 1, 0);
            Gl.glRotated(PositionRotateHorizontal, 1, 0, 0);
			
            double w = 4.0 / 3.0;
            double h = PictureAspect;
            // The half-width is the smaller of the view ratio 4/3 and the picture aspect. For a
            // 4:3 picture, the quad spans ±1.333 by ±1.
            double sub = Math.Min(w, h);
			
			// When turned by 90 degrees, the extent is divided by the aspect, so the picture's
			// long side fits the view height.
			if (Rotated) 
			{
				sub /= PictureAspect;
			}
			  
            Gl.glColor3ub(255, 255, 255);
            Gl.glBegin(Gl.GL_QUADS);
		        // The bottom vertices use texture v=1 and the top vertices use v=0.
		        Gl.glTexCoord2d(0, 1); Gl.glVertex2d(-sub, -sub / PictureAspect);
		        Gl.glTexCoord2d(1, 1); Gl.glVertex2d(sub, -sub / PictureAspect);
		        Gl.glTexCoord2d(1, 0); Gl.glVertex2d(sub, sub / PictureAspect);
		        Gl.glTexCoord2d(0, 0); Gl.glVertex2d(-sub, sub / PictureAspect);
            Gl.glEnd();

            Gl.glDisable(Gl.GL_TEXTURE_2D);
            Gl.glEnable(Gl.GL_DEPTH_TEST);

            Gl.glPopMatrix();
        }

        /// <summary>
        /// Filter the picture by overriding the filter-texture (perform a zoom)
        /// </summary>
        /// <param name="filter">The filter-texture</param>
        public void FilterPicture(int filter)
        {
			Log.Trace(filter == Gl.GL_LINEAR ? "GL_LINEAR" : "GL_NEAREST");
            // glTexParameteri affects the bound texture, so this picture's texture is bound first.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, PictureID);
            Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER, filter);
            Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MIN_FILTER, filter);
        }
    }
}

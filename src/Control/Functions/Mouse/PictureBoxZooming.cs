/*
 * Zooms the current picture to a box dragged with the middle mouse button. Start records the press
 * point, Display draws the box and a percentage label while the button is down, and Stop turns the
 * drag into a target zoom and position handed to an animation of horizontal, vertical and zoom
 * values.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;

using Tao.OpenGl;

using Oaip;
using Oaip.Animations.Effects;

namespace Oaip.Control.Functions.Mouse
{
	public class PictureBoxZooming : IMouseFunction
	{
		#region private members
		/// <summary>
		/// Press point in pixels, read by Stop, Display and DrawString.
		/// </summary>
		private int startX,startY; // Start positions
		#endregion private members

		#region IMouseFunction Members

		public void Start()
		{
			Log.Trace();
			startX = MouseStatus.GetPosition().X;
			startY = MouseStatus.GetPosition().Y;
		}

		public void Stop()
		{
			// Moving under 10 pixels on either axis counts as no selection and only erases the
			// box.
			Log.Trace();
			// check if mouse has moved
			if (Math.Abs(MouseStatus.GetPosition().X - startX) < 10 ||
				Math.Abs(MouseStatus.GetPosition().Y - startY) < 10)
			{
				// only do a redraw of the canvas (to erase selection box)
				Animations.PictureAnimation.DelayedRedraw();
				return;
			}
			if (!Picture.CurrentPicture.IsNull())
			{
				Picture.Picture cp = Picture.CurrentPicture.Get();
				// Larger drag fraction of the window; negative when dragging toward the upper
				// left.
				double fact = Math.Max((float)(MouseStatus.GetPosition().X - startX) / OAIP.width,
						(float)(MouseStatus.GetPosition().Y - startY) / OAIP.height);
				double oldZoom = Picture.CurrentPicture.Get().PositionZoom;
				double newZoom = 0;
				double xPixel = cp.XOffsetToPixel(cp.PositionHorizontal, oldZoom);
				double yPixel = cp.YOffsetToPixel(cp.PositionVertical, oldZoom);
				double diff = 0;
				double xOffset = 0;
				double yOffset = 0;
				float X = 0f;
				float Y = 0f;

				if (fact < 0)	// Zoom out
				{
					// A backward drag of half the window gives fact -0.5, diff 1, so newZoom =
					// oldZoom + 1.
					diff = -Math.Log(-fact, 2);
					newZoom = oldZoom + diff;

					// Above zero the target position resets to the origin.
					if (newZoom > 0)
					{
						X = 0;
						Y = 0;
					}
					else
					{
						xOffset = cp.XPixelToOffset(cp.ScreenWidth() / 2, newZoom);
						yOffset = cp.YPixelToOffset(cp.ScreenHeight() / 2, newZoom);
						// Otherwise the middle-button point, scaled to screen units, becomes the
						// target relative to the screen centre at the new zoom.
						xPixel = (MouseStatus.GetXMiddle() / OAIP.width) * cp.ScreenWidth(); 
						yPixel = (MouseStatus.GetYMiddle() / OAIP.height) * cp.ScreenHeight();
						X = (float)(cp.XPixelToOffset(xPixel, newZoom) - xOffset);
						Y = (float)(cp.YPixelToOffset(yPixel, newZoom) - yOffset);
					}
				}
				else if (fact > 0)	// zoom
				{
					// A forward quarter-window drag gives log2(0.25) = -2, so the zoom value drops
					// by 2.
					diff = Math.Log(fact, 2);
					newZoom = oldZoom + diff;
					// Box top-left in screen units, added to the current pixel position and
					// converted back at the new zoom.
					xOffset = Math.Min(MouseStatus.GetPosition().X, startX) / (double)OAIP.width * cp.ScreenWidth();
					yOffset = Math.Min(MouseStatus.GetPosition().Y, startY) / (double)OAIP.height * cp.ScreenHeight();
					X = (float) cp.XPixelToOffset(xPixel + xOffset, newZoom);
					Y = (float) cp.YPixelToOffset(yPixel + yOffset, newZoom);
				}
				else
				{ // do nothing except refresh
					return;
				}

				// The three effects run together from the current values to the computed targets.
				Animations.PictureAnimation pa = new Oaip.Animations.PictureAnimation(10, 50);
				pa.AddEffect(typeof(MoveHorizontalEffect), 
					(float) cp.PositionHorizontal, X);
				pa.AddEffect(typeof(MoveVerticalEffect), 
					(float) cp.PositionVertical, Y);
				pa.AddEffect(typeof(ZoomEffect),
					(float) oldZoom, (float) newZoom);
				pa.StartAnimation();
			}
		}

		public void Move()
		{
			Log.Trace();
			// only make a redraw of the canvas
			Animations.PictureAnimation.DelayedRedraw();
		}

		public void Init()
		{
			Log.Trace();
		}

		public void Display()
		{
			Log.Trace();
			// The overlay is drawn only while the middle button is held; the depth test is off so
			// it lies on top, and state is restored in reverse order.
			if (MouseStatus.GetStatus(MouseStatus.Button.Middle) == 
				MouseStatus.ButtonStatus.Down)
			{
				Gl.glPushMatrix();

				Gl.glDisable(Gl.GL_DEPTH_TEST);

				Gl.glEnable(Gl.GL_TEXTURE_2D); // Need because it would clash with the Transparency mode

				if (Config.XMLFile.Configuration.Bool("Screen", "UseTransparentMenus"))
				{
					Gl.glEnable(Gl.GL_BLEND);
					Gl.glBlendFunc(Gl.GL_ONE, Gl.GL_ONE_MINUS_DST_COLOR);
				}

				// The label uses the reversed drag: a forward quarter-window drag gives -0.25,
				// shown as 25%; a backward half drag gives 0.5, shown as 200%.
				float f = Math.Max((float)(startX - MouseStatus.GetPosition().X) / OAIP.width,
								(float)(startY - MouseStatus.GetPosition().Y) / OAIP.height);
				if (f > 0)
				{
					f = 1 / f;
				}
				else
				{
					f = -f;
				}

				DrawString(string.Format("{0:F2}%", f * 100));

				// Playing Rectangle
				Drawing.PrintQuader((startX - (float)OAIP.width / 2) / OAIP.width * 2.6666,
					(-startY + OAIP.height / 2.0) / OAIP.height * 2.0,
					(MouseStatus.GetPosition().X - OAIP.width / 2.0) / OAIP.width * 2.6666,
					(-MouseStatus.GetPosition().Y + OAIP.height / 2.0) / OAIP.height * 2.0);

				if (Config.XMLFile.Configuration.Bool("Screen", "UseTransparentMenus"))
				{
					Gl.glDisable(Gl.GL_BLEND);
				}

				Gl.glDisable(Gl.GL_TEXTURE_2D);

				Gl.glEnable(Gl.GL_DEPTH_TEST);

				Gl.glPopMatrix();
			}
		}

		#endregion IMouseFunction Members

		/// <summary>
		/// Draws text right-aligned just below the box's lower-right corner, sizing each character
		/// texture at its pixel size divided by 500.
		/// </summary>
		private void DrawString(string str)
		{
			Log.Trace(str);
			IList fcList = new System.Collections.ArrayList();
			float w = 0f;
			float h = 0f;
			for (int i = 0; i < str.Length; i++ )
			{
				Oaip.Picture.FontCharacter fc = Oaip.Picture.Font.CharToTexture(str.Substring(i, 1), 25, Color.Black, Color.DarkGray);
				fcList.Add(fc);
				w += (float)(fc.CharWidth / 500.0);
				h = (float)(fc.CharHeight / 500.0);
			}

			// Pixels map to GL units about the centre: with width 800, x 600 gives
			// (600-400)/800*2.6666, about 0.667; y is flipped.
			float X = (float)((Math.Max(MouseStatus.GetPosition().X, startX) - OAIP.width / 2.0) / OAIP.width * 2.6666) - w;
			float Y = (float)((-Math.Max(MouseStatus.GetPosition().Y, startY) + OAIP.height / 2.0) / OAIP.height * 2.0) - h;

			float x = X;
			int offset = 0;
			foreach(Picture.FontCharacter fc in fcList) {
				float newX = x + (float)(fc.CharWidth / 500.0);
				float newY = (float)(fc.CharHeight / 500.0);
				Gl.glBindTexture(Gl.GL_TEXTURE_2D, fc.CharacterID);
				Gl.glColor3ub(0, 0, 0);
				// Start Drawing
				Gl.glBegin(Gl.GL_QUADS);
				// lo
				Gl.glTexCoord2d(0, 1);
				Gl.glVertex3d(x, Y - offset * newY, -1.0);
				// ro
				Gl.glTexCoord2d(1, 1);
				Gl.glVertex3d(newX, Y - offset * newY, -1.0);
				// ru
				Gl.glTexCoord2d(1, 0);
				Gl.glVertex3d(newX, Y - (offset - 1) * newY, -1.0);
				// lu
				Gl.glTexCoord2d(0, 0);
				Gl.glVertex3d(x, Y - (offset - 1) * newY, -1.0);
				Gl.glEnd();
				x = newX;
			}
		}
	}
}

using System.Drawing;
using Oaip.Control.Functions;
using Oaip.Picture;
using Tao.FreeGlut;
using Xunit;

namespace Oaip.Tests
{
	public class MouseTests
	{
		public MouseTests()
		{
			Assert.NotNull(Viewer.Cache);
			Viewer.Cache.RescanDirectory(Viewer.Folder("jpg", Color.Red), true);
		}

		[Fact]
		public void Left_drag_moves_the_picture_with_the_pointer()
		{
			MouseFunction.MouseClick(Glut.GLUT_LEFT_BUTTON, Glut.GLUT_DOWN, 100, 100);
			// 64 of 640 pixels are a tenth of the window's 8/3 units, at zoom 0.
			MouseFunction.MouseMove(164, 148);
			MouseFunction.MouseClick(Glut.GLUT_LEFT_BUTTON, Glut.GLUT_UP, 164, 148);
			Viewer.Settle();
			Assert.Equal(0.2667, CurrentPicture.Get().PositionHorizontal, 3);
			Assert.Equal(-0.2, CurrentPicture.Get().PositionVertical, 3);
		}

		[Fact]
		public void Wheel_up_zooms_out_and_wheel_down_zooms_in()
		{
			MouseFunction.MouseClick(3, Glut.GLUT_DOWN, 320, 240);
			Viewer.Settle();
			Assert.Equal(1, CurrentPicture.Get().PositionZoom, 3);
			MouseFunction.MouseClick(4, Glut.GLUT_DOWN, 320, 240);
			Viewer.Settle();
			MouseFunction.MouseClick(4, Glut.GLUT_DOWN, 320, 240);
			Viewer.Settle();
			Assert.Equal(-1, CurrentPicture.Get().PositionZoom, 3);
		}

		[Fact]
		public void Middle_drag_draws_the_box_and_zooms_to_it()
		{
			Color before = Viewer.ScreenPixel(160, 240);
			MouseFunction.MouseClick(Glut.GLUT_MIDDLE_BUTTON, Glut.GLUT_DOWN, 160, 120);
			MouseFunction.MouseMove(480, 360);
			Viewer.Pump(200);
			// The box's left edge runs through the middle of the window's left half.
			Assert.NotEqual(before, Viewer.ScreenPixel(160, 240));
			MouseFunction.MouseClick(Glut.GLUT_MIDDLE_BUTTON, Glut.GLUT_UP, 480, 360);
			Viewer.Settle();
			// Half the window wide gives one zoom step in.
			Assert.Equal(-1, CurrentPicture.Get().PositionZoom, 3);
		}

		[Fact]
		public void Middle_drag_up_and_left_on_a_zoomed_picture_zooms_out_to_where_it_ends()
		{
			CurrentPicture.Get().PositionZoom = -2;
			MouseFunction.MouseClick(Glut.GLUT_MIDDLE_BUTTON, Glut.GLUT_DOWN, 480, 360);
			MouseFunction.MouseMove(160, 120);
			MouseFunction.MouseClick(Glut.GLUT_MIDDLE_BUTTON, Glut.GLUT_UP, 160, 120);
			Viewer.Settle();
			// The end point lies a quarter into the window both ways, 25 of the 100 by 75 pixels
			// shown, and becomes the offsets from the middle at zoom -1.
			Assert.Equal(-1, CurrentPicture.Get().PositionZoom, 3);
			Assert.Equal(0.1667, CurrentPicture.Get().PositionHorizontal, 3);
			Assert.Equal(-0.125, CurrentPicture.Get().PositionVertical, 3);
		}
	}
}

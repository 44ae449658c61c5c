using OpenTK;
using Bullet;
using Bullet.gfx;
using Bullet.sys;
using Xunit;

namespace Calredex.Tests
{
	public class EngineTests : Play
	{

		[Fact]
		public void TheLoadingPassEndsAtOneAndTheSceneHoldsShipScrollerAndStars()
		{
			Assert.Equal(1, Game.Loader.Progress);
			Step();
			Assert.Single(Find<Ship>());
			Assert.Single(Find<Scroller>());
			Assert.Single(Find<StarField>());
		}

		[Fact]
		public void TheScreenShowsTheBackgroundBehindTheStars()
		{
			RunUntil(0.1f);
			game.Render();
			int background = 0x101830, seen = 0;
			for (int x = 100; x < 600; x += 5)
				if (Pixel(x, 5) == background)
					seen++;
			Assert.InRange(seen, 80, 100);
		}

		[Fact]
		public void TheMusicPlaysOnceAndStopsForTheDeathSound()
		{
			Step();
			Assert.Equal(1, Playing("spacegroove.mp3"));
			TheShip.ReceiveDamage(1000);
			Assert.Equal(0, Playing("spacegroove.mp3"));
			Assert.Equal(1, Playing("deathsound.wav"));
		}

		[Fact]
		public void TheSplinePassesThroughItsPointsInOrder()
		{
			Spline spline = new Spline();
			Vector3[] points = { Vector3.Zero, new Vector3(3, 1, 0), new Vector3(4, 5, 2), new Vector3(1, 6, 3) };
			foreach (Vector3 point in points)
				spline.AddPoint(point);
			for (int i = 0; i < points.Length; i++)
				Assert.True((spline.Interpolate(i / 3f) - points[i]).Length < 1e-4f);
		}
	}
}

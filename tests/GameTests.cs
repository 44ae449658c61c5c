using System.Collections.Generic;
using System.Linq;
using OpenTK;
using OpenTK.Input;
using Bullet;
using Bullet.sys;
using Bullet.ui;
using Xunit;

namespace Calredex.Tests
{
	public class GameTests : Play
	{

		[Fact]
		public void TheShipWaitsThenFliesInWithSteeringLockedUntil16()
		{
			Game.SetKey(Key.Right, true);
			RunUntil(13.9f);
			Assert.Equal(-24, TheShip.Position.X);
			RunUntil(15.9f);
			Assert.InRange(TheShip.Position.X, -9.7f, -9.5f);
			Game.SetKey(Key.Right, false);
		}

		[Fact]
		public void ArrowsMoveZFiresSpaceHealsBackspaceDestroys()
		{
			RunUntil(16.01f);
			Ship ship = TheShip;
			float y = ship.Position.Y, start = Time.Total;
			Game.SetKey(Key.Up, true);
			Game.SetKey(Key.Z, true);
			RunUntil(16.9f);
			Game.SetKey(Key.Up, false);
			Game.SetKey(Key.Z, false);
			Assert.InRange((ship.Position.Y - y) / (Time.Total - start), 11.9f, 12.1f);
			Assert.Equal(5, Find<Projectile>().Length);
			Assert.All(Find<Projectile>(), p => Assert.Equal(Vector3.UnitX, p.Direction));
			Game.SetKey(Key.Space, true);
			RunUntil(17.5f);
			Game.SetKey(Key.Space, false);
			Assert.Equal(110, HealthOf(ship));
			Press(Key.BackSpace);
			Assert.Empty(Find<Ship>());
		}

		[Fact]
		public void TheWavesComeInTheirStagesAndLeavePastTheLeftEdge()
		{
			var seen = new HashSet<EnemyShip>();
			System.Func<float, int[]> countsAt = total =>
			{
				while (Time.Total < total)
				{
					Step();
					seen.UnionWith(Find<EnemyShip>());
					Assert.DoesNotContain(Find<EnemyShip>(), e => e.Position.X < -24);
				}
				return new[] { seen.OfType<WhaleShip>().Count(), seen.OfType<OctoShip>().Count(), seen.OfType<SharkShip>().Count(), seen.OfType<SubShip>().Count(), seen.OfType<Greeting>().Count() };
			};
			Assert.Equal(new[] { 0, 0, 0, 0, 0 }, countsAt(14.9f));
			Assert.Equal(new[] { 8, 0, 0, 0, 0 }, countsAt(22.9f));
			Assert.Equal(new[] { 8, 16, 0, 0, 0 }, countsAt(32.9f));
			Assert.Equal(new[] { 8, 16, 16, 0, 0 }, countsAt(45.5f));
			Assert.Equal(new[] { 8, 16, 16, 9, 0 }, countsAt(64.9f));
			Assert.Equal(50, countsAt(65.5f).Sum());
			Assert.Equal(0, countsAt(95).Last());
			Assert.Equal(13, countsAt(119).Last());
			Assert.Equal(Enumerable.Range(1, 13), seen.OfType<Greeting>().Select(g => g.Id).OrderBy(id => id));
			int before = seen.Count;
			Assert.InRange(countsAt(124).Sum() - before, 4, 7);
		}

		[Fact]
		public void ShotsKillAnEnemyWhoseExplosionsFadeAway()
		{
			Step();
			var whale = new WhaleShip() { Position = new Vector3(10, 5, 0) };
			Step();
			new Projectile() { Position = whale.Position, Direction = Vector3.UnitX };
			Step();
			Assert.Equal(2, whale.Health);
			Assert.Empty(Find<Projectile>());
			new Projectile() { Position = whale.Position, Direction = Vector3.UnitX };
			new Projectile() { Position = whale.Position, Direction = Vector3.UnitX };
			Step();
			Step();
			Assert.Empty(Find<WhaleShip>());
			Assert.Single(Find<PointExplosion>());
			Assert.Equal(6, Find<GameObject>().Count(o => o.GetType().Name == "Ribbon"));
			Assert.Equal(1, Playing("explosion1.wav"));
			RunUntil(Time.Total + 2);
			Assert.Empty(Find<PointExplosion>());
			Assert.Empty(Find<RibbonExplosion>());
			Assert.Equal(0, Find<GameObject>().Count(o => o.GetType().Name == "Ribbon"));
		}

		[Fact]
		public void EnemiesFireAtTheShipAndTheHealthBarFalls()
		{
			Step();
			new WhaleShip() { Position = new Vector3(0, 5, 0) };
			RunUntil(4.45f);
			Assert.Empty(Find<EnemyProjectile>());
			RunUntil(4.55f);
			EnemyProjectile shot = Find<EnemyProjectile>().Single();
			Assert.Equal(1, Playing("laser1.wav"));
			Assert.True(Vector3.Dot(shot.Direction, (TheShip.Position - shot.Position).Normalized()) > 0.99f);
			RunUntil(6.5f);
			Assert.Empty(Find<EnemyProjectile>());
			Assert.Equal(96, HealthOf(TheShip));
			game.Render();
			Assert.Equal(0x0af500, Pixel(7, Ui.Height * 0.04f + 3));
			Assert.NotEqual(0x0af500, Pixel(7, Ui.Height * 0.04f - 3));
		}

		[Fact]
		public void WithoutAShipEnemiesHoldFireAndTheirShotsFlyOn()
		{
			Step();
			var shot = new EnemyProjectile() { Position = new Vector3(10, 0, 0), Direction = -Vector3.UnitX };
			TheShip.ReceiveDamage(1000);
			RunUntil(1);
			Assert.InRange(shot.Position.X, -7.1f, -6.9f);
			RunUntil(3.2f);
			TheShip.ReceiveDamage(1000);
			new WhaleShip() { Position = new Vector3(10, 5, 0) };
			RunUntil(6.3f);
			TheShip.ReceiveDamage(1000);
			RunUntil(8);
			Assert.Empty(Find<EnemyProjectile>());
		}

		[Fact]
		public void TheNextShipComesThreeSecondsAfterADeathWhileLivesLast()
		{
			RunUntil(1);
			TheShip.ReceiveDamage(1000);
			Step();
			Assert.Empty(Find<Ship>());
			Assert.Equal(36, Find<GameObject>().Count(o => o.GetType().Name == "Ribbon"));
			RunUntil(3.9f);
			Assert.Empty(Find<Ship>());
			RunUntil(4.1f);
			Assert.Single(Find<Ship>());
			Assert.Equal(1, Playing("spacegroove.mp3"));
			TheShip.ReceiveDamage(1000);
			RunUntil(7.2f);
			TheShip.ReceiveDamage(1000);
			RunUntil(13);
			Assert.Empty(Find<Ship>());
		}

		[Fact]
		public void GreetingsShowTheirImageAtTheirSizeTakeShotsAndNeverFire()
		{
			Step();
			var big = new Greeting() { Position = new Vector3(-10, 0, 0) };
			big.Id = 1;
			var small = new Greeting() { Position = new Vector3(12, 0, 0) };
			small.Id = 4;
			Step();
			new Projectile() { Position = small.Position, Direction = Vector3.UnitX };
			game.Render();
			Assert.Equal(0xff4040, Pixel(280, 240));
			Assert.Equal(0xffff40, Pixel(480, 240));
			Assert.NotEqual(0xffff40, Pixel(480, 170));
			RunUntil(10);
			Assert.Equal(8, small.Health);
			Assert.Empty(Find<EnemyProjectile>());
		}

		[Fact]
		public void HealthAndTorpedoAreTakenUpAtTheShip()
		{
			Step();
			Ship ship = TheShip;
			new Health() { Position = ship.Position };
			new Torpedo() { Position = ship.Position };
			game.Render();
			Assert.NotEqual(0xe08020, Pixel(35, 35));
			Step();
			Assert.Empty(Find<Health>());
			Assert.Empty(Find<Torpedo>());
			Assert.Equal(110, HealthOf(ship));
			game.Render();
			Assert.Equal(0xe08020, Pixel(35, 35));
		}
	}
}

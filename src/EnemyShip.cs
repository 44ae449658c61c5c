/*
 * Base enemy whose subclasses supply movement: it fires an EnemyProjectile toward the first Ship
 * every 4.5 seconds and is removed once past x = -24. When its Health runs out it spawns
 * explosions and a sound, and sometimes a pickup.
 */
using OpenTK;
using Bullet;
using Bullet.sys;

namespace Calredex
{
	public class EnemyShip : GameObject
	{

		public float MoveSpeed;

		public float Radius;

		public int Health { get; protected set; }

		/// <summary>
		/// Spawn time, which WhaleShip uses as the phase origin of its sine sway.
		/// </summary>
		public float offset;

		public float coolDown;
		float fireRate = 4.5f;

		public override void Load()
		{
			coolDown = fireRate = 4.5f;
			offset = Time.Total;
			MoveSpeed = 5;
			Radius = 0.6f;
			Health = 3;
			base.Load();
		}

		public override void Update()
		{
			if (Position.X < -24)
				Destroy();
			Fire();
			base.Update();
		}

		void Fire()
		{
			if((coolDown -= Time.Delta) <= 0 )
			{
				coolDown = fireRate;
				Trigger();
			}
		}

		void Trigger()
		{
			GameObject[] ships;
			Game.CurrentScene.FindGameObjects<Ship>( out ships);
			// With no Ship alive there is nothing to aim at, so there is no shot and no sound.
			if (ships.Length <= 0)
				return;
			Audio.PlaySample("laser1.wav", 7);
			var proj = new EnemyProjectile();
			proj.Position = Position;
			proj.Direction = (ships[0].Position - Position);
			proj.Damage = 3;
		}

		public void ReceiveDamage(int amount)
		{
			Health -= amount;
			if (Health <= 0)
				Kill();
		}

		void Kill()
		{
			RibbonExplosion ribbonExplosion = new RibbonExplosion();
			ribbonExplosion.Position = Position;

			PointExplosion pointExplosion = new PointExplosion();
			pointExplosion.Position = Position;

			Audio.PlaySample("explosion1.wav", 20);
			float rand =  Calc.Rand;
			// Drops happen only in the first 100 seconds: a roll under 0.015 gives a Torpedo, and
			// one from 0.015 to under 0.08 gives a Health.
			if (Time.Total < 100)
			{
				if (rand < 0.015f)
				{
					var powerup = new Torpedo();
					powerup.Position = Position;
				}
				else if (rand < 0.08f)
				{
					var healthpack = new Health();
					healthpack.Position = Position;
				}
			}

			Destroy();
		}
	}
}

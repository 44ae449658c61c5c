/*
 * Player shot: a yellow sphere moving along its normalized Direction at 17 units per second for 2
 * seconds, checking every EnemyShip each frame for overlap.
 */
using System;
using OpenTK;
using Bullet;
using Bullet.gfx;
using Bullet.sys;

namespace Calredex
{
	class Projectile : GameObject
	{

		public float MoveSpeed;

		public int Damage;

		public float Radius;

		public Vector3 Direction;

		float life;

		public override void Load()
		{
			life = 2;

			new Sphere(this, 6, 6)
			{
				Radius = 0.2f,
				Color = new Vector3(1, 1, 0)
			};

			MoveSpeed = 17f;
			Radius = 0.2f;
			Damage = 1;

			Direction.Normalize();
			base.Load();
		}

		public override void Update()
		{
			if ((life -= Time.Delta) <= 0)
			{
				Destroy();
			}
			Position += Direction * Time.Delta * MoveSpeed;
			
			GameObject[] enemyShips;
			Game.CurrentScene.FindGameObjects<EnemyShip>(out enemyShips);
			EnemyShip ship;
			float d;
			foreach (GameObject go in enemyShips)
			{
				ship = (EnemyShip)go;
				d = (ship.Position-Position).LengthSquared;
				// Squared distances avoid a square root: against a 0.6-radius EnemyShip a hit
				// needs a distance under 0.8, so d under 0.64. Every overlapping ship in the frame
				// takes Damage.
				if (d < Calc.Square(Radius + ship.Radius))
				{
					ship.ReceiveDamage(Damage);
					Destroy();
				}
			}
			base.Update();
		}

		public override void Render()
		{
			base.Render();
		}
	}
}

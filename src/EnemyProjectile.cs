/*
 * Enemy shot: a small red sphere that flies along its normalized Direction at 17 units per second
 * for 2 seconds, and it damages and removes itself on touching the first Ship the scene returns.
 */
using System;
using OpenTK;
using Bullet;
using Bullet.gfx;
using Bullet.sys;

namespace Calredex
{
	class EnemyProjectile : GameObject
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
				Color = new Vector3(1, 0, 0)
			};

			MoveSpeed = 17f;
			Radius = 0.2f;
			Damage = 4;

			// Normalizing makes MoveSpeed the distance per second, whatever length Direction was
			// given.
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

			GameObject[] gos;
			Game.CurrentScene.FindGameObjects<Ship>(out gos);
			if (gos.Length <= 0)
				return;
			Ship ship = (Ship)gos[0];
			float d = (ship.Position - Position).LengthSquared;
			if (d < Calc.Square(Radius + ship.Radius))
			{
				ship.ReceiveDamage(Damage);
				Destroy();
			}
			base.Update();
		}

		public override void Render()
		{
			base.Render();
		}
	}
}

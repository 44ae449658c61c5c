/*
 * Player ship: it flies in automatically, then takes arrow keys to move and Z to fire, and
 * collects Health and Torpedo pickups within one unit. At zero health it dies with six ribbon
 * explosions. It also draws a health bar and torpedo icon on the UI layer, and Health and
 * torpedoCount, changed by pickups and damage, are read by Draw each frame.
 */
using OpenTK;
using OpenTK.Input;
using OpenTK.Graphics.OpenGL;
using Bullet;
using Bullet.sys;
using Bullet.gfx;
using Bullet.ui;

namespace Calredex
{
	class Ship : GameObject
	{

		public float MoveSpeed;
		int Health;
		int MaxHealth;

		float coolDown;
		float fireRate;

		public float Radius;

		Texture shipTexture;

		float count = 0f;

		int torpedoCount;
		Texture torpedo;

		public override void Load()
		{
			torpedo = new Texture("torpedo.png");
			shipTexture = new Texture("sphereship.png");
			Radius = 1;
			Health = MaxHealth = 100;
			Position = new Vector3(-24, 0, 0);
			MoveSpeed = 12;
			fireRate = 0.2f;
			Scale = Vector3.One * 2;
			base.Load();
		}

		public override void Update()
		{
			// Scripted entry: between 14 and 15.2 seconds the ship moves right 1.2 × 12 = 14.4
			// units, from -24 to about -9.6; input is ignored until 16 seconds.
			if (Time.Total > 14f && Time.Total < 15.2f)
				Position.X += Time.Delta * MoveSpeed;
			if(Time.Total > 16)
			{
				if (Game.KeyHold(Key.Left))
					Position.X -= Time.Delta * MoveSpeed;

				if (Game.KeyHold(Key.Right))
					Position.X += Time.Delta * MoveSpeed;

				if (Game.KeyHold(Key.Up))
					Position.Y += Time.Delta * MoveSpeed;

				if (Game.KeyHold(Key.Down))
					Position.Y -= Time.Delta * MoveSpeed;

				// Space adds 10 health and Backspace deals 1000 damage, enough to end the ship at
				// once.
				if (Game.KeyOnce(Key.Space))
					Health += 10;
				if (Game.KeyOnce(Key.BackSpace))
					ReceiveDamage(1000);
			}
			Fire(Game.KeyHold(Key.Z));
			count += Time.Delta * 10;
			GameObject[] gos;
			Game.CurrentScene.FindGameObjects<Health>(out gos);
			float d;
			if (gos.Length > 0)
			{
				foreach (GameObject go in gos)
				{
					d = (go.Position - Position).LengthSquared;
					// A pickup counts when the squared distance is at most 1, that is, within one
					// unit of the centre.
					if (d <= 1)
					{
						var hp = (Health)go;
						hp.Pickup();
						Health += 10;
						Audio.PlaySample("powerup2.wav", 40);
					}
				}
			}
			Game.CurrentScene.FindGameObjects<Torpedo>(out gos);
			if (gos.Length > 0)
			{
				foreach (GameObject go in gos)
				{
					d = (go.Position - Position).LengthSquared;
					if (d <= 1)
					{
						var t = (Torpedo)go;
						t.Pickup();
						torpedoCount++;
						Audio.PlaySample("powerup1.wav", 40);
					}
				}
			}
			base.Update();
		}

		public override void Render()
		{
			float t = 0f;
			if ((int)count % 2 == 0)
				t = 0.5f;
			Vector2[] texCoords = new Vector2[4] { new Vector2(0.5f + t, 0.5f), new Vector2(0f + t, 0.5f), new Vector2(0f + t, 0f), new Vector2(0.5f + t, 0f) };
			shipTexture.DrawBlended(Primitives.QuadCentered, texCoords);
			base.Render();
		}

		void Fire(bool firing)
		{
			// The cooldown keeps falling while Z is up, so the first press after a pause fires at
			// once; while Z is held, shots come every 0.2 s.
			if((coolDown -= Time.Delta) <= 0 )
				if (firing)
				{
					coolDown = fireRate;
					Trigger();
				}
		}

		void Trigger()
		{
			var proj = new Projectile();
			proj.Position = Position;
			proj.Direction = Vector3.UnitX;
			proj.Damage = 1;
			Audio.PlaySample("laser2.wav", 10);
		}

		public void ReceiveDamage(int amount)
		{
			Health -= amount;

			if (Health <= 0)
			{
				RibbonExplosion explosion1 = new RibbonExplosion();
				explosion1.Position = Position;

				RibbonExplosion explosion2 = new RibbonExplosion();
				explosion2.Position = Position;

				RibbonExplosion explosion3 = new RibbonExplosion();
				explosion3.Position = Position;

				RibbonExplosion explosion4 = new RibbonExplosion();
				explosion4.Position = Position;

				RibbonExplosion explosion5 = new RibbonExplosion();
				explosion5.Position = Position;

				RibbonExplosion explosion6 = new RibbonExplosion();
				explosion6.Position = Position;

				Audio.Stop();
				Audio.PlaySample("deathsound.wav", 20);

				Destroy();
			}
		}

		public override void Draw()
		{
			// Bar height follows Health/MaxHealth: at 50 of 100, y is 0.5, the quad spans from h/2
			// to h and the colour is (0.5,0.5,0). Full health is green and empty is red.
			float y = (float)Health / MaxHealth;
			int h = Ui.Height;
			GL.Color3(1 - y, y, 0);
			GL.Begin(BeginMode.Quads);
			GL.Vertex3(0, h - (h * y), 0);
			GL.Vertex3(15, h - (h * y), 0);
			GL.Vertex3(15, h, 0);
			GL.Vertex3(0, h, 0);
			GL.End();

			if (torpedoCount > 0)
			{
				// Shows the torpedo icon, the quarter of torpedo.png with coordinates 0 to 0.5, as
				// a 50-pixel square whenever at least one torpedo is held.
				Vector2[] texCoords = new Vector2[4] { new Vector2(0, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0f), new Vector2(0, 0f) };
				Vector3[] vectors = new Vector3[4] { new Vector3(10, 60, 0), new Vector3(60, 60, 0), new Vector3(60, 10, 0), new Vector3(10, 10, 0) };
				torpedo.DrawBlended(vectors, texCoords);	
			}

			base.Draw();
		}
	}
}

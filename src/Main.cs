/*
 * Game scene that runs the level: it starts the music, camera, scroller, star field and first
 * player ship, then each frame respawns the ship after a 3-second delay and steps a stage machine
 * that spawns enemy waves. timer counts seconds since the scene began, and every stage waits for
 * timer to pass scrollerTime (15) plus its own offset. ShipPos, spawned and spawnCooldown carry
 * over between stages, so each stage resets them as it hands over.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using Bullet;
using Bullet.sys;

namespace Calredex
{
	public class Main : Bullet.Scene
	{

		public class ShipCollector : GameObject
		{
			public override void Render()
			{
				GL.BlendColor(0, 0, 0, 0);
				base.Render();
			}
		}

		public ShipCollector Collector;

		float spawnCounter = 2f;

		int lives;

		float timer;

		int stage;

		float spawnCooldown;

		float spawnInterval;

		int spawned;

		/// <summary>
		/// Seconds of intro before the first wave; every stage start time is an offset from it.
		/// </summary>
		int scrollerTime;

		int greeterID;

		float respawnTime;

		public Vector3 ShipPos;

		public override void Load()
		{
			lives = 3;
			scrollerTime = 15;
			Audio.PlayStream("spacegroove.mp3");
			Collector = new ShipCollector();
			Game.TranslucencyBlending();
			Game.Camera.AutoTarget = Vector3.Zero;
			Game.Camera.AutoPosition = new Vector3(0,1,50);
			ShipPos = new Vector3(24, -8, 0);
			new Scroller();
			SpawnShip();
			new StarField();
			base.Load();
		}

		void SpawnShip()
		{
			// Each call uses up one of the 3 lives, so three ships are spawned in total.
			if ((lives -= 1) < 0)
				return;
			Ship MainShip = new Ship();
			MainShip.Position = new Vector3(0, 0, 0);
			Audio.PlayStream("spacegroove.mp3");
			respawnTime = 3;
		}

		public override void Update()
		{
			timer += Time.Delta;
			GameObject[] gos;
			Game.CurrentScene.FindGameObjects<Ship>(out gos);
			// respawnTime, set to 3 by SpawnShip, only counts down while no Ship exists.
			if (gos.Length <= 0)
			{
				if ((respawnTime -= Time.Delta) <= 0)
					SpawnShip();
			}
			switch (stage)
			{
				// Stage 0: eight WhaleShips 0.2 s apart on a diagonal, with ShipPos stepping from
				// (24,-8) to (17,6).
				case 0:
					spawnInterval = 0.2f;
					if ((spawnCooldown+=Time.Delta) > spawnInterval && timer > scrollerTime)
					{
						spawnCooldown = 0f;
						new WhaleShip() { Position = ShipPos };
						ShipPos.X--;
						ShipPos.Y += 2;
						spawned++;
						if (spawned >= 8)
						{
							spawned = 0;
							stage++;
							ShipPos = new Vector3(24, -4, 0);
						}
					}
					break;
				// Stages 1 and 2 reuse the 0.2 s interval left by stage 0 and stack eight
				// OctoShips at one point, (24,-4) and then (24,4).
				case 1:
					if ((spawnCooldown += Time.Delta) > spawnInterval && timer > 8 + scrollerTime)
					{
						spawnCooldown = 0f;
						new OctoShip() { Position = ShipPos };
						spawned++;
						if (spawned >= 8)
						{
							spawned = 0;
							stage++;
							ShipPos = new Vector3(24, 4, 0);
						}
					}
					break;
				case 2:
					if ((spawnCooldown += Time.Delta) > spawnInterval && timer > 12 + scrollerTime)
					{
						spawnCooldown = 0f;
						new OctoShip() { Position = ShipPos };
						spawned++;
						if (spawned >= 8)
						{
							spawned = 0;
							stage++;
						}
					}
					break;
				// Sixteen SharkShips, 0.8 s apart, all entering from x = 24.
				case 3:
					spawnInterval = 0.8f;
					if ((spawnCooldown += Time.Delta) > spawnInterval && timer > 18 + scrollerTime)
					{
						spawnCooldown = 0f;
						ShipPos = new Vector3(24,  (Calc.Rand * 16 - 8), 0);
						new SharkShip() { Position = ShipPos };
						spawned++;
						if (spawned >= 16)
						{
							spawned = 0;
							stage++;
						}
					}
					break;
				case 4:
					spawnInterval = 0.8f;
					// Fires once: nine SubShips in a V pointing left, tip at (20,0) and arms
					// reaching (28,±8), then the stage advances.
					if ((spawnCooldown += Time.Delta) > spawnInterval && timer > 25 + scrollerTime)
					{
						spawnCooldown = 0f;
						SubShip ship = new SubShip();
						ship.Position = new Vector3(28, -8, 0);
						ship = new SubShip();
						ship.Position = new Vector3(26, -6, 0);
						ship = new SubShip();
						ship.Position = new Vector3(24, -4, 0);
						ship = new SubShip();
						ship.Position = new Vector3(22, -2, 0);
						ship = new SubShip();
						ship.Position = new Vector3(20, 0, 0);
						ship = new SubShip();
						ship.Position = new Vector3(22, 2, 0);
						ship = new SubShip();
						ship.Position = new Vector3(24, 4, 0);
						ship = new SubShip();
						ship.Position = new Vector3(26, 6, 0);
						ship = new SubShip();
						ship.Position = new Vector3(28, 8, 0);
						stage++;
					}
					break;
				case 5:
					spawnInterval = 0.8f;
					// From here spawnCooldown counts down instead of up, so the zero it was left
					// at lets the first spawn happen at once.
					if ((spawnCooldown -= Time.Delta) < 0f && timer > 50 + scrollerTime)
					{
						int r = (int)(Calc.Rand * 4);
						switch (r)
						{
							case 0:
								new SubShip() { Position = new Vector3(20, Calc.Rand * 16 - 8, 0) };
								break;
							case 1:
								new SharkShip() { Position = new Vector3(20, Calc.Rand * 16 - 8, 0) };
								break;
							case 2:
								new OctoShip() { Position = new Vector3(20, Calc.Rand * 16 - 8, 0) };
								break;
							case 3:
								new WhaleShip() { Position = new Vector3(20, Calc.Rand * 16 - 8, 0) };
								break;
						}
						spawnCooldown = spawnInterval;
						// Random enemies keep coming until timer passes 95 seconds (80 + 15).
						if (timer > 80 + scrollerTime)
							stage++;
					}
					break;
				case 6:
					spawnInterval = 1.8f;
					if ((spawnCooldown -= Time.Delta) < 0f && timer > 80 + scrollerTime)
					{
						var g = new Greeting()
						{
							Position = new Vector3(20,
							Calc.Rand * 16 - 8, 0)
						};
						// Ids run 1 to 13, matching the greetsN.png textures Greeting loads; the
						// 13th ends the stage.
						g.Id = ++greeterID;
						spawnCooldown = spawnInterval;
						if (greeterID >= 13)
							stage++;
					}
					break;
				// The final stage has no time gate and no end: a random enemy every 0.8 s for the
				// rest of the game.
				case 7:
					spawnInterval = 0.8f;
					if ((spawnCooldown -= Time.Delta) < 0f)
					{
						int r = (int)(Calc.Rand * 4);
						switch (r)
						{
							case 0:
								new SubShip() { Position = new Vector3(20, Calc.Rand * 16 - 8, 0) };
								break;
							case 1:
								new SharkShip() { Position = new Vector3(20, Calc.Rand * 16 - 8, 0) };
								break;
							case 2:
								new OctoShip() { Position = new Vector3(20, Calc.Rand * 16 - 8, 0) };
								break;
							case 3:
								new WhaleShip() { Position = new Vector3(20, Calc.Rand * 16 - 8, 0) };
								break;
						}
						spawnCooldown = spawnInterval;
					}
					break;
			}
			if ((spawnCounter-=Time.Delta) <= 0)
			{
				spawnCounter = spawnInterval;
			}
			base.Update();
		}

		void SpawnEnemy()
		{
		}
	}
}

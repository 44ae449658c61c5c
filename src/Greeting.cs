/*
 * Greeting enemy that shows greets<Id>.png on a quad sized by s according to Id and crawls left at
 * 2 units per second; its 200-second cooldown keeps it from firing for that long.
 */
using OpenTK;
using Bullet.gfx;
using Bullet.sys;

namespace Calredex
{
	public class Greeting : EnemyShip
	{

		float count;

		Texture greeting;
		public int Id;

		public override void Load()
		{
			switch (Id)
			{
				case 1:
				case 13:
					s = 4;
					break;
				case 7:
				case 11:
					s = 3;
					break;
				case 2:
				case 3:
				case 6:
				case 12:
					s = 2;
					break;
			}
			base.Load();
			// Set after base.Load, because base.Load resets the cooldown to 4.5.
			coolDown = 200;
			Radius = 0.4f;
			Health = 9;
			Scale = Vector3.One * (Calc.Rand + 4);
			greeting = new Texture("greets" + Id + ".png");
			MoveSpeed = 2;
		}

		public override void Update()
		{
			Position.X -= Time.Delta * MoveSpeed;
			count += Time.Delta * 10;
			base.Update();
		}

		float s = 1;

		public override void Render()
		{
			base.Render();
			Vector3[] vecs = new Vector3[4] { new Vector3(0.5f, -0.5f, 0)*s, new Vector3(-0.5f, -0.5f, 0)*s, new Vector3(-0.5f, 0.5f, 0)*s, new Vector3(0.5f, 0.5f, 0)*s};
			greeting.DrawBlended(vecs, Primitives.QuadTexCoords);
		}
	}
}

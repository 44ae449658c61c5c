using OpenTK;
using Bullet;
using Bullet.gfx;

namespace Calredex
{
	/// <summary>
	/// Health pickup that a dying enemy may drop: a green sphere where it was dropped.
	/// </summary>
	class Health : GameObject
	{

		public override void Load()
		{
			base.Load();
			new Sphere(this, 8, 8)
			{
				Radius = 0.5f,
				Color = new Vector3(0, 1, 0)
			};
		}

		/// <summary>
		/// Picking up only removes it; Ship.Update adds the health.
		/// </summary>
		public void Pickup()
		{
			Destroy();
		}
	}
}

/*
 * Declares the game's Content type, reusing Bullet.Content with no changes.
 */
using Bullet;

namespace Calredex
{
	public class Content : Bullet.Content
	{
		public Content() : base() {}
	}
}

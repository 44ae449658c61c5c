/*
 * Starts the game full screen in a 1920×1080 window with a 640×480 orthographic view, installs the
 * game's Content and Loader, creates Main, sets up timing and runs the loop.
 */
using System;
using OpenTK;
using OpenTK.Input;
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics;
using Bullet;
using Bullet.gfx;
using Bullet.sys;

namespace Calredex
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Settings.FullScreen = true;
            Settings.OrthoWidth = 640;
            Settings.OrthoHeight = 480;
            // The using block disposes the game once Run returns.
            using (Game game = new Game(1920, 1080))
            {
                Game.Camera.Auto = false;
                Game.Content = new Content();
                Game.Loader = new Loader();
                new Main();

                Time.Init(180);
                Time.Reset();

                game.Run();
            }
        }
    }
}

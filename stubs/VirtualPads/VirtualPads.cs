// Stand-in for Xbox controllers (a device): SDL virtual game controllers, driven by a script.
// Script lines, FRAME counted in Update:
//   FRAME press PAD BUTTON [HOLD]   (XNA button names; held HOLD frames, default 3)
//   FRAME stick PAD X Y HOLD        (left stick, Y up positive, each -1..1)
//   FRAME unplug PAD                (the pad is lost)
//   FRAME shot FILE.png             (back buffer saved at the first Draw at or after FRAME)
//   FRAME end                       (Exit)
// It holds no game logic; a test may watch the game each frame through onFrame.
// MonoGame polls SDL once a tick, so the game runs one Update a Draw (no fixed time step): every frame sees the pads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Murderous_Market
{
    public class VirtualPads : DrawableGameComponent
    {
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickDetachVirtual(int deviceIndex);
        [DllImport("libSDL2-2.0.so.0")] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        static readonly string[] buttonNames = { "A", "B", "X", "Y", "Back", "BigButton", "Start", "LeftStick", "RightStick",
            "LeftShoulder", "RightShoulder", "DPadUp", "DPadDown", "DPadLeft", "DPadRight" }; //SDL_GameControllerButton order

        public int frame;
        public Action<int> onFrame; //called at each Update with the frame number
        private int padCount;
        private int[] deviceIndex;
        private IntPtr[] joystick;
        private List<string[]> script = new List<string[]>();
        private List<int[]> releases = new List<int[]>(); //frame, pad, button (-1: stick)
        private List<string> shots = new List<string>();

        public VirtualPads(Game game, int pads, IEnumerable<string> lines) : base(game)
        {
            padCount = pads;
            DrawOrder = int.MaxValue;
            game.IsFixedTimeStep = false;
            game.Exiting += (sender, args) => unplugAll(); //the next game's pads take PlayerIndex One again
            foreach (string line in lines)
            {
                if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
                {
                    script.Add(line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (joystick == null)
            {
                deviceIndex = new int[padCount];
                joystick = new IntPtr[padCount];
                for (int p = 0; p < padCount; p++)
                {
                    deviceIndex[p] = SDL_JoystickAttachVirtual(1, 6, 15, 1); //1: SDL_JOYSTICK_TYPE_GAMECONTROLLER
                    joystick[p] = SDL_JoystickOpen(deviceIndex[p]);
                }
            }
            frame++;
            foreach (int[] r in releases.FindAll(r => r[0] == frame))
            {
                if (r[2] < 0)
                {
                    SDL_JoystickSetVirtualAxis(joystick[r[1]], 0, 0);
                    SDL_JoystickSetVirtualAxis(joystick[r[1]], 1, 0);
                }
                else
                {
                    SDL_JoystickSetVirtualButton(joystick[r[1]], r[2], 0);
                }
            }
            foreach (string[] e in script.FindAll(e => int.Parse(e[0]) == frame))
            {
                runEvent(e);
            }
            if (onFrame != null)
            {
                onFrame(frame);
            }
        }

        private void runEvent(string[] e)
        {
            switch (e[1])
            {
                case "press":
                    int pad = int.Parse(e[2]) - 1;
                    int button = Array.IndexOf(buttonNames, e[3]);
                    if (button < 0)
                    {
                        throw new ArgumentException("unknown button " + e[3]);
                    }
                    SDL_JoystickSetVirtualButton(joystick[pad], button, 1);
                    releases.Add(new[] { frame + (e.Length > 4 ? int.Parse(e[4]) : 3), pad, button });
                    break;
                case "stick":
                    pad = int.Parse(e[2]) - 1;
                    SDL_JoystickSetVirtualAxis(joystick[pad], 0, (short)(float.Parse(e[3]) * 32767));
                    SDL_JoystickSetVirtualAxis(joystick[pad], 1, (short)(-float.Parse(e[4]) * 32767)); //SDL's Y grows downwards
                    releases.Add(new[] { frame + int.Parse(e[5]), pad, -1 });
                    break;
                case "unplug":
                    SDL_JoystickDetachVirtual(deviceIndex[int.Parse(e[2]) - 1]);
                    break;
                case "shot":
                    shots.Add(e[2]);
                    break;
                case "end":
                    Game.Exit();
                    break;
                default:
                    throw new ArgumentException("unknown event " + e[1]);
            }
        }

        private void unplugAll()
        {
            for (int p = padCount - 1; joystick != null && p >= 0; p--)
            {
                SDL_JoystickDetachVirtual(deviceIndex[p]);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (string file in shots)
            {
                int width = GraphicsDevice.PresentationParameters.BackBufferWidth;
                int height = GraphicsDevice.PresentationParameters.BackBufferHeight;
                Color[] data = new Color[width * height];
                GraphicsDevice.GetBackBufferData(data);
                using (Texture2D picture = new Texture2D(GraphicsDevice, width, height))
                using (FileStream stream = File.Create(file))
                {
                    picture.SetData(data);
                    picture.SaveAsPng(stream, width, height);
                }
            }
            shots.Clear();
        }
    }
}

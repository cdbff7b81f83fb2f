using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Xunit;

namespace ValisGF.Tests
{
    /// <summary>
    /// Runs the one Game1 of the test run on a background thread. Tests hand the driver steps
    /// (functions called once a frame on the game thread until they answer true) and wait for them;
    /// a step queued while the one before it runs starts on the very next frame.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public const int Start = 6, A = 0, B = 1, X = 2, RB = 10, Up = 11, Down = 12, Left = 13, Right = 14;

        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport("libSDL2-2.0.so.0")] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickDetachVirtual(int deviceIndex);

        readonly BlockingCollection<Step> steps = new BlockingCollection<Step>();
        readonly TaskCompletionSource<bool> started = new TaskCompletionSource<bool>();
        Step current;
        Exception fatal;
        int padIndex = -1;
        IntPtr pad;

        public Game1 Game { get; private set; }
        public string SaveFolder { get; } = Path.Combine(Path.GetTempPath(), "valisgf-tests-" + Guid.NewGuid().ToString("N"));
        public int ExitRequests;

        class Step
        {
            public Func<bool> Work;
            public TaskCompletionSource<bool> Done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        class Driver : GameComponent
        {
            readonly GameFixture fixture;
            public Driver(Game game, GameFixture fixture) : base(game) { this.fixture = fixture; }
            public override void Update(GameTime gameTime) { fixture.Frame(); }
        }

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("VALISGF_SAVE_DIR", SaveFolder);
            var thread = new Thread(() =>
            {
                try
                {
                    Game = new Game1();
                    Game.IsFixedTimeStep = false;
                    Game.Components.Add(new Driver(Game, this));
                    Game.Exiting += (s, e) =>
                    {
                        Interlocked.Increment(ref ExitRequests);
                        ((ExitingEventArgs)e).Cancel = true;
                    };
                    Game.Run();
                    Fail(new InvalidOperationException("the game stopped running"));
                }
                catch (Exception e)
                {
                    Fail(e);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            if (!started.Task.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("the game did not start");
        }

        void Fail(Exception e)
        {
            fatal = e;
            started.TrySetException(e);
            current?.Done.TrySetException(e);
            while (steps.TryTake(out var s)) s.Done.TrySetException(e);
        }

        void Frame()
        {
            if (padIndex < 0)
            {
                padIndex = SDL_JoystickAttachVirtual(1, 6, 15, 0);
                pad = SDL_JoystickOpen(padIndex);
                started.TrySetResult(true);
            }
            // The game waits a little for the test's next step, so that steps run frame after frame.
            if (current == null && !steps.TryTake(out current, 500)) return;
            try
            {
                if (!current.Work()) return;
                current.Done.TrySetResult(true);
            }
            catch (Exception e)
            {
                current.Done.TrySetException(e);
            }
            current = null;
        }

        /// <summary>Calls work once a frame on the game thread until it answers true.</summary>
        public void Until(Func<bool> work, int timeoutSeconds = 60)
        {
            if (fatal != null) throw fatal;
            var step = new Step { Work = work };
            steps.Add(step);
            if (!step.Done.Task.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
                throw new TimeoutException("a step did not finish");
            step.Done.Task.GetAwaiter().GetResult();
        }

        /// <summary>Runs work once, on the game thread, after the game's Update of a frame.</summary>
        public void Do(Action work) { Until(() => { work(); return true; }); }

        public T Read<T>(Func<T> read)
        {
            T value = default(T);
            Do(() => value = read());
            return value;
        }

        /// <summary>Lets n frames pass.</summary>
        public void Frames(int n)
        {
            int left = n;
            Until(() => --left <= 0);
        }

        /// <summary>Sets a button from inside a step.</summary>
        public void SetButtonNow(int button, bool down)
        {
            SDL_JoystickSetVirtualButton(pad, button, (byte)(down ? 1 : 0));
        }

        public void Button(int button, bool down)
        {
            Do(() => SDL_JoystickSetVirtualButton(pad, button, (byte)(down ? 1 : 0)));
        }

        /// <summary>Presses a button for two frames and lets it go.</summary>
        public void Press(int button)
        {
            Button(button, true);
            Frames(2);
            Button(button, false);
            Frames(2);
        }

        public void DetachPad()
        {
            Do(() => { SDL_JoystickDetachVirtual(padIndex); });
        }

        public void AttachPad()
        {
            Do(() => { padIndex = SDL_JoystickAttachVirtual(1, 6, 15, 0); pad = SDL_JoystickOpen(padIndex); });
            Frames(2);
        }

        // Game1's fields, read and written by name. Call these only from inside a step.
        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                ?? throw new MissingFieldException("Game1", name);
        }

        public T Get<T>(string name) { return (T)Field(name).GetValue(Game); }
        public void Set(string name, object value) { Field(name).SetValue(Game, value); }
        public int[] Cells(string name) { return (int[])Field(name).GetValue(Game); }

        public void Dispose()
        {
            try { Directory.Delete(SaveFolder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }
}

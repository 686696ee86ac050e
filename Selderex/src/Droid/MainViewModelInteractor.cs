/*
 * Single shared holder for Android-side state around the main view model: the SwissGuard mode and
 * its matching command, a few flags, and a helper that sends a pair of lux commands. The instance
 * is created lazily with the view model taken from the service locator, so the locator must be
 * configured before Instance is first read.
 */
namespace Selderex.Droid
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using Talralor.UniversalRemoteControlLibrary.Product;
    using CommonServiceLocator;

    public class MainViewModelInteractor
    {
        private static Dictionary<Command, Mode> SwissGuardCommandToMode;
        private static volatile MainViewModelInteractor InteractorInstance;
        private readonly MainViewModel ViewModel;

        public static MainViewModelInteractor Instance
        {
            get
            {
                // Double-checked locking; the volatile field makes the second check see an
                // instance fully published by another thread.
                if (MainViewModelInteractor.InteractorInstance == null)
                {
                    lock (typeof(MainViewModelInteractor))
                    {
                        if (MainViewModelInteractor.InteractorInstance == null)
                        {
                            MainViewModelInteractor.InteractorInstance = new MainViewModelInteractor(ServiceLocator.Current.GetInstance<MainViewModel>());
                        }
                    }
                }

                return MainViewModelInteractor.InteractorInstance;
            }
        }

        public bool IsSG180PresenceMaster
        {
            get
            {
                return this.ViewModel.IsLightLevelSupported() && this.ViewModel.IsCommandSupported(Command.SgPresence);
            }
        }
        public bool MinIlluminationNoChange { get; set; }
        public Command SG180ModeCommand
        {
            get
            {
                // Reverse lookup of the command mapped to the current mode, so SwissGuardMode must
                // be one of the three mapped modes when this is read.
                return SwissGuardCommandToMode.Where(pair => pair.Value == this.SwissGuardMode).Select(pair => pair.Key).ToArray()[0]; 
            }
            set
            {
                // The assignment is ignored unless the product is a presence master and the
                // command is one of the mapped keys.
                if (this.IsSG180PresenceMaster && SwissGuardCommandToMode.Any(pair => pair.Key == value))
                {
                    this.SwissGuardMode = SwissGuardCommandToMode[value];
                }
            }
        }
        public Command SG180PresenceMasterLedCommand { get; set; }
        public Mode SwissGuardMode { get; set; } = Mode.Presence;
        public ZoneMode DaylightZoneMode { get; set; }

        private MainViewModelInteractor(MainViewModel mainViewModel)
        {
            this.ViewModel = mainViewModel;
        }

        public async Task SendBroadcastLuxCommand(bool isDown, bool isPlus)
        {
            // When pressed (isDown), sends LuxMin, then LuxPlus or LuxMinus; when released, sends
            // LuxPlus or LuxMinus, then Lux. The second send starts only after the first
            // completes.
            Command firstCommand = isDown ? Command.LuxMin : isPlus ? Command.LuxPlus : Command.LuxMinus;
            Command secondCommand = isDown ? isPlus ? Command.LuxPlus : Command.LuxMinus : Command.Lux;
            await this.ViewModel.SendCommand(firstCommand, CancellationToken.None);
            await this.ViewModel.SendCommand(secondCommand, CancellationToken.None);
        }

        static MainViewModelInteractor()
        {
            MainViewModelInteractor.SwissGuardCommandToMode = new Dictionary<Command, Mode>()
            {
                { Command.Scss5MinPresence, Mode.Presence },
                { Command.Scss15MinPresence, Mode.Presence15Minutes },
                { Command.SgPresence, Mode.PresenceMaster },
            };
        }
    }
}

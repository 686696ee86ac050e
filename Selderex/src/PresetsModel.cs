/*
 * Builds a standard configuration from a chosen light type and situation, then sends it through
 * MainViewModel. Setting either selection rebuilds it. The rebuild loads the stored standard
 * preference for the selected product type and overwrites lux, sensitivity, time, technology and
 * mode according to what the product supports. It then saves the result straight away. SendPresets
 * pushes it only when both selections are set, a gateway is connected and a configuration has been
 * built. The constructor resolves MainViewModel from the ServiceLocator, so Bootstrap.Init must
 * have run first.
 */
using System;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Models.Gateways;
using CommonServiceLocator;

namespace Selderex
{
    public class PresetsModel
    {
        private Presets.Light? selectedLight;

        private MainViewModel viewModel;

        private StandardSettings currentSettings;

        private Presets.Situation? selectedSituation;

        private readonly GatewayManager gwManager;

        public Presets.Light? SelectedLight
        {
            get { return selectedLight; }
            set
            {
                selectedLight = value;
                
                SetPresets();
            }
        }

        public Presets.Situation? SelectedSituation
        {
            get { return selectedSituation; }
            set
            {
                selectedSituation = value;
                
                SetPresets();
            }
        }

        private readonly Presets Presets;

        public PresetsModel(GatewayManager gwManager)
        {
            Presets = new Presets();
            // Defaults are written to the fields, not the properties, so no preset is built at
            // construction and currentSettings stays null until a setter runs.
            this.selectedLight = Presets.Light.Fluorescent;
            this.selectedSituation = Presets.Situation.Outdoor;
            this.gwManager = gwManager;
            currentSettings = null;
            viewModel = ServiceLocator.Current.GetInstance<MainViewModel>();

        }

        private void SetPresets()
        {
            if (SelectedLight.HasValue)
            {
                if (SelectedSituation.HasValue)
                {
                    // When no preset matches, nothing is rebuilt and currentSettings keeps its
                    // previous value.
                    var p = Presets.FindPreset(SelectedSituation.Value, SelectedLight.Value);
                    
                    if (p != null)
                    {
                        var manager = ServiceLocator.Current.GetInstance<ProductSettingsManager>();
                        
                        int typeNr = viewModel.SelectedProduct.TypNr;

                        currentSettings = manager.LoadStandardPreference(viewModel.SelectedProduct.Type);

                        // The light level depends on the product's type number, so one preset can
                        // give different lux values per product.
                        currentSettings.LuxChannel1 = p.GetLightLevel(typeNr);

                        // Cleared first so that products without sensitivity support end up with
                        // null.
                        currentSettings.Sens = null;
                        
                        if (viewModel.IsSensSupported())
                        {
                            currentSettings.Sens = p.Sensitivity;
                        }
                        
                        currentSettings.TimeChannel1 = p.Time;
            
                        // Cleared first so that products without the TechNext command end up with
                        // null.
                        currentSettings.Tech = null;
                        
                        if (viewModel.IsCommandSupported(Command.TechNext))
                        {
                            currentSettings.Tech = p.Technology;
                        }
            
                        if ((viewModel.IsCommandSupported(Command.ModeSemiAuto) || viewModel.IsCommandSupported(Command.ModeSemiAuto)))
                        {
                            // Mode.NoChange leaves the stored mode untouched rather than clearing it.
                            if (p.GetMode(typeNr) != Mode.NoChange)
                            {
                                currentSettings.Modus = p.GetMode(typeNr);
                            }
                        }
                        else
                        {
                            // Products without semi-automatic mode get no mode value.
                            currentSettings.Modus = null;
                        }
            
                        currentSettings.ProductType = viewModel.SelectedProduct.Type;
            
                        // The built settings are persisted immediately, before anything is sent.
                        manager.SavePreference(currentSettings);
                    }
                }
            }
        }

        /// <summary>
        /// Each setter calls SetPresets, which builds nothing with a null selection; the last built
        /// settings remain but SendAllowed now returns false.
        /// </summary>
        public void ClearSelection()
        {
            SelectedLight = null;
            SelectedSituation = null;
        }

        public bool SendAllowed()
        {
            // All four conditions must hold: both selections set, a connected gateway, and a
            // configuration built by SetPresets.
            return selectedLight.HasValue == true && selectedSituation.HasValue == true && viewModel.IsConnected == true && currentSettings != null;
        }
        
        public async System.Threading.Tasks.Task SendPresets()
        {
            if (SendAllowed())
            {
                await viewModel.SendConfiguration(currentSettings);
            }
        }
    }
}

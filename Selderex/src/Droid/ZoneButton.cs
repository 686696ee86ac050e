/*
 * A catalog of zone control buttons. Each ZoneButtonInfo pairs a command with an icon resource and
 * a localized label, and the entries are grouped into all-zones, single-zone and DALI 16m lists.
 * ZoneButtonConfigurator picks a list by ZoneType and drops the commands the view model reports as
 * unsupported, except in the DALI 16m list. It gives each remaining entry the next free of six
 * button ids, in list order. The resulting id-to-info dictionary tells the zone fragment which
 * slot shows what.
 */
using Talralor.UniversalRemoteControlLibrary;
using Product = Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;

namespace Selderex.Droid
{
    public class ZoneButtonInfo
    {
        public readonly Product.Command Command;
        public readonly int SelectorResId;
        public readonly string Text;

        /// <summary>
        /// The constructor is private, so the static entries below are the only instances.
        /// </summary>
        ZoneButtonInfo(Product.Command command, int selectorResId, string text)
        {
            Command = command;
            SelectorResId = selectorResId;
            Text = text;
        }

        #region All zones
        /// <summary>
        /// Labels are read from Localization.Current once, when the static fields initialize, and
        /// keep that text afterwards.
        /// </summary>
        public static ZoneButtonInfo DimMinusAll = new ZoneButtonInfo(Product.Command.DimMinusAll, Resource.Drawable.ic_remove, Localization.Current.Dim + " -");
        public static ZoneButtonInfo DimPlusAll = new ZoneButtonInfo(Product.Command.DimPlusAll, Resource.Drawable.ic_add, Localization.Current.Dim + " +");
        public static ZoneButtonInfo SaveScene1 = new ZoneButtonInfo(Product.Command.SaveScene1, Resource.Drawable.ic_save_scene, Localization.Current.Scenes);
        public static ZoneButtonInfo LightOnOffAll = new ZoneButtonInfo(Product.Command.LightOnOffAll, Resource.Drawable.ic_power, Localization.Current.OnOff);
        public static ZoneButtonInfo Test = new ZoneButtonInfo(Product.Command.Test, Resource.Drawable.ic_test, Localization.Current.Test);
        public static ZoneButtonInfo TestExchange = new ZoneButtonInfo(Product.Command.TestExchange, Resource.Drawable.ic_test_exchange, Localization.Current.TestExchange);
        public static ZoneButtonInfo Automatic = new ZoneButtonInfo(Product.Command.Auto, Resource.Drawable.ic_automatic, Localization.Current.Automatic);
        #endregion

        #region Single zone
        /// <summary>
        /// Uses the same icons and labels as the all-zones entries but sends the per-zone commands.
        /// </summary>
        public static ZoneButtonInfo DimMinus = new ZoneButtonInfo(Product.Command.DimMinus, Resource.Drawable.ic_remove, Localization.Current.Dim + " -");
        public static ZoneButtonInfo DimPlus = new ZoneButtonInfo(Product.Command.DimPlus, Resource.Drawable.ic_add, Localization.Current.Dim + " +");
        public static ZoneButtonInfo LightOnOff = new ZoneButtonInfo(Product.Command.LightOnOff, Resource.Drawable.ic_power, Localization.Current.OnOff);
        #endregion

        #region DALI 16m
        public static ZoneButtonInfo Auto = new ZoneButtonInfo(Product.Command.ModeAuto, Resource.Drawable.ic_auto, Localization.Current.Auto);
        public static ZoneButtonInfo SemiAuto = new ZoneButtonInfo(Product.Command.ModeSemiAuto, Resource.Drawable.ic_semi_auto, Localization.Current.SemiAuto);
        #endregion

        /// <summary>
        /// Seven entries compete for six button ids, so at most six can be active at once.
        /// </summary>
        public static System.Collections.Generic.List<ZoneButtonInfo> AllZonesValues =
          new System.Collections.Generic.List<ZoneButtonInfo>
          {
              DimMinusAll,
              DimPlusAll,
              SaveScene1,
              LightOnOffAll,
              Test,
              TestExchange,
              Automatic
          };

        public static System.Collections.Generic.List<ZoneButtonInfo> SpecificZoneValues =
           new System.Collections.Generic.List<ZoneButtonInfo>
           {
              DimMinus,
              DimPlus,
              LightOnOff
           };

        /// <summary>
        /// Dali16m entries skip the support check in CheckCommandsSupport and are always shown.
        /// </summary>
        public static System.Collections.Generic.List<ZoneButtonInfo> Dali16m =
         new System.Collections.Generic.List<ZoneButtonInfo>
         {
              LightOnOffAll,
              Test,
              Auto,
              SemiAuto
         };

    }

    public static class ZoneButtonConfigurator
    {
        /// <summary>
        /// Defines slot order: the first kept command gets ZoneItemOneParent, the next gets
        /// ZoneItemTwoParent, and so on.
        /// </summary>
        static readonly System.Collections.Generic.List<int> ButtonIds = new System.Collections.Generic.List<int>
        {
            Resource.Id.ZoneItemOneParent,
            Resource.Id.ZoneItemTwoParent,
            Resource.Id.ZoneItemThreeParent,
            Resource.Id.ZoneItemFourParent,
            Resource.Id.ZoneItemFiveParent,
            Resource.Id.ZoneItemSixParent
        };

        public static System.Collections.Generic.Dictionary<int, ZoneButtonInfo>
            CheckCommandsSupport(ZoneType zoneType)
        {
            var activeConf = new System.Collections.Generic.Dictionary<int, ZoneButtonInfo>();
            var vm = CommonServiceLocator.ServiceLocator.Current.GetInstance<MainViewModel>();
            // A fresh copy on each call, so taking ids never alters the static list.
            var freeButtonIds = new System.Collections.Generic.List<int>(ButtonIds);            
            System.Collections.Generic.List<ZoneButtonInfo> values = null;

            switch (zoneType)
            {
                case ZoneType.All:
                    values = ZoneButtonInfo.AllZonesValues;
                    break;
                case ZoneType.Specific:
                    values = ZoneButtonInfo.SpecificZoneValues;
                    break;
                case ZoneType.Dali16m:
                    values = ZoneButtonInfo.Dali16m;
                    break;
            }
                        
            foreach (var value in values)
            {
                // Skip setting up a button if the current command is not supported.
                
                if (zoneType == ZoneType.Dali16m || vm.IsCommandSupported(value.Command))
                {
                    // Each kept entry consumes the first free id, so keys are unique and follow
                    // list order. The list must keep no more than six entries.
                    activeConf.Add(freeButtonIds[0], value);
                    freeButtonIds.RemoveAt(0);
                }                
            }
            return activeConf;
        }
    }
}

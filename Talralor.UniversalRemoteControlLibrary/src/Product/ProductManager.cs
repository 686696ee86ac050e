using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Ble;
using System;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    // ReSharper disable CommentTypo

    /// <summary>
    ///     Creates products by the given product id. The instances represent the behavior of the real products.
    /// </summary>
    public static class ProductManager
    {
        /// <summary>
        ///     Creates products by the given product id. Not knowing the product by the product id, an exception is thrown.
        /// </summary>
        /// <param name="productId">For an unknown product id, an exception is thrown.</param>
        /// <param name="gateway">Communication to the modue.</param>
        /// <returns>Product class is a container for product characteristics and product specific behavior.</returns>
        // ReSharper disable once FunctionComplexityOverflow
        public static IProduct CreateInstance(ProductId productId, IGateway gateway = null)
        {
            switch (productId.Type)
            {
                case ProductType.SG180PresenceMaster:
                    return new ProductUnidirectionalStandard(productId, gateway, Protocol.IQ,
                        new[]
                        {
                            Command.Test, Command.Auto, Command.Off, Command.On, Command.Unlock, Command.ModeAuto,
                            Command.ModeSemiAuto, Command.ModeCorridor, Command.IndicationOff, Command.IndicationOn,
                            Command.VacationalMode
                        },
                        new[]
                        {
                            LightLevel.Learn, LightLevel.Min, LightLevel.Lux25, LightLevel.Lux50, LightLevel.Lux75,
                            LightLevel.Lux100, LightLevel.Lux150, LightLevel.Lux200, LightLevel.Lux250,
                            LightLevel.Lux300, LightLevel.Lux400, LightLevel.Lux500, LightLevel.Lux800,
                            LightLevel.Lux2000
                        },
                        new[] {Sensitivity.Min, Sensitivity.Distance6m, Sensitivity.Distance8m, Sensitivity.Max},
                        new[] {Time.Impulse20s, Time.Impulse60s, Time.T10s, Time.T30s, Time.T1min, Time.T2min, Time.T4min, Time.T6min, Time.T10min, Time.T20min});

                case ProductType.SG180ZeroStandby:
                    return new ProductUnidirectionalStandard(productId, gateway, Protocol.IQ,
                        new[]
                        {
                            Command.Test, Command.Auto, Command.Off, Command.On, Command.Unlock, Command.IndicationOff,
                            Command.IndicationOn
                        },
                        new LightLevel[0],
                        new[] {Sensitivity.Min, Sensitivity.Distance6m, Sensitivity.Distance8m, Sensitivity.Max},
                        new[] {Time.T10s, Time.T30s, Time.T1min, Time.T2min, Time.T4min, Time.T6min, Time.T20min});

                case ProductType.SG360PresenceDualtecMaster:
                    return new ProductUnidirectionalStandard(productId, gateway, Protocol.AX2,
                        new[]
                        {
                            Command.Test, Command.Auto, Command.Off, Command.On, Command.Unlock, Command.ModeAuto,
                            Command.ModeSemiAuto, Command.TechNext, Command.TechReset, Command.VacationalMode
                        },
                        new[]
                        {
                            LightLevel.Learn, LightLevel.Min, LightLevel.Lux25, LightLevel.Lux50, LightLevel.Lux75,
                            LightLevel.Lux100, LightLevel.Lux150, LightLevel.Lux200, LightLevel.Lux250,
                            LightLevel.Lux300, LightLevel.Lux400, LightLevel.Lux500, LightLevel.Lux800,
                            LightLevel.Lux2000
                        },
                        new[] {Sensitivity.Min, Sensitivity.Distance6m, Sensitivity.Distance8m, Sensitivity.Max},
                        new[] {Time.Impulse20s, Time.Impulse60s, Time.T10s, Time.T30s, Time.T1min, Time.T2min, Time.T4min, Time.T6min, Time.T10min, Time.T20min});

                case ProductType.SG4000:
                    return new ProductUnidirectionalStandard(productId, gateway, Protocol.AX2,
                        new[]
                        {
                            Command.Test, Command.Auto, Command.Off, Command.On, Command.Unlock, Command.PET_On,
                            Command.PET_Off, Command.VacationalMode
                        },
                        new[] {LightLevel.Learn, LightLevel.Min, LightLevel.Lux50, LightLevel.Lux150, LightLevel.Lux2000},
                        new[] {Sensitivity.Min, Sensitivity.Distance6m, Sensitivity.Distance8m, Sensitivity.Max},
                        new[] {Time.Impulse20s, Time.Impulse60s, Time.T10s, Time.T30s, Time.T1min, Time.T2min, Time.T6min, Time.T10min, Time.T20min});

                case ProductType.SG3100:
                case ProductType.SGMagicPresence16m:
                case ProductType.SGMagicPresenceDA16m:
                case ProductType.SG360PresenceEB16m:
                case ProductType.SG360Mini8m:
                case ProductType.SG360PremiumUP30m:
                case ProductType.SG360PremiumUPRA30m:
                case ProductType.SG360PremiumAP30m:
                case ProductType.SG360Plus:
                case ProductType.SG360PlusRA:
                case ProductType.SG360Korridor:
                case ProductType.SG300PresenceUP:
                case ProductType.SG300UP:
                case ProductType.SG300UPIP55:
                case ProductType.SG300APIP55:
                case ProductType.SG300WMIRIP44:
                case ProductType.SG300MiniWall:
                case ProductType.SG360Presence24V:
                case ProductType.SG360Plus24V:
                case ProductType.SG2100:
                case ProductType.SG310024V:
                    return new ProductUnidirectionalStandard(productId, gateway, Protocol.LX,
                        new[] {Command.Test, Command.Auto, Command.Off, Command.On, Command.Unlock, Command.VacationalMode},
                        new[] {LightLevel.Learn, LightLevel.Min, LightLevel.Lux50, LightLevel.Lux150, LightLevel.Lux2000},
                        new[] {Sensitivity.Min, Sensitivity.Distance6m, Sensitivity.Distance8m, Sensitivity.Max},
                        new[] {Time.Impulse20s, Time.Impulse60s, Time.T10s, Time.T30s, Time.T1min, Time.T2min, Time.T6min, Time.T10min, Time.T20min});

                case ProductType.SG360PresenceMaster30m:
                case ProductType.SG360PresenceMasterRA30m:
                case ProductType.SG360PresenceMaster16m:
                case ProductType.SG360PresenceMasterRA16m:
                case ProductType.SG360PresenceMasterPF16m:
                case ProductType.SG360PresenceMasterPFRA16m:
                case ProductType.SG360Presence30m:
                case ProductType.SG360PresenceRA30m:
                case ProductType.SG360PlusPresence16m:
                case ProductType.SG360PlusPresenceRA16m:
                    return new ProductUnidirectionalStandard(productId, gateway, Protocol.AX2,
                        new[] {Command.Test, Command.Auto, Command.Off, Command.On, Command.Unlock, Command.VacationalMode},
                        new[] {LightLevel.Learn, LightLevel.Min, LightLevel.Lux50, LightLevel.Lux150, LightLevel.Lux2000},
                        new[] {Sensitivity.Min, Sensitivity.Distance6m, Sensitivity.Distance8m, Sensitivity.Max},
                        new[] {Time.Impulse20s, Time.Impulse60s, Time.T10s, Time.T30s, Time.T1min, Time.T2min, Time.T6min, Time.T10min, Time.T20min});

                case ProductType.SG300PresenceUPMax:
                case ProductType.SG300PresenceUPPMI:
                    return new ProductUnidirectionalStandard(productId, gateway, Protocol.AX2,
                        new[] {Command.Test, Command.Auto, Command.Off, Command.On, Command.Unlock, Command.VacationalMode},
                        new[] {LightLevel.Learn, LightLevel.Min, LightLevel.Lux50, LightLevel.Lux150, LightLevel.Lux2000},
                        new[] {Sensitivity.Min, Sensitivity.Distance6m, Sensitivity.Distance8m, Sensitivity.Max},
                        new[] {Time.Impulse20s, Time.Impulse60s, Time.T10s, Time.T30s, Time.T1min, Time.T2min, Time.T6min, Time.T10min, Time.T20min});

                case ProductType.SG360PresenceDALIMaster16m:
                    return new ProductUnidirectionalDali(productId, Protocol.DaliBroadcast, gateway,
                        135,
                        new[]
                        {
                            Command.DimMinusAll, Command.DimPlusAll, Command.LuxMinus, Command.LuxPlus, Command.Test,
                            Command.ModeAuto, Command.ModeSemiAuto, Command.LightOnOffAll, Command.Unlock
                        },
                        new[]
                        {
                            LightLevel.Learn, LightLevel.Min, LightLevel.Lux25, LightLevel.Lux50, LightLevel.Lux75,
                            LightLevel.Lux100, LightLevel.Lux150, LightLevel.Lux200, LightLevel.Lux250,
                            LightLevel.Lux300, LightLevel.Lux400, LightLevel.Lux500, LightLevel.Lux800,
                            LightLevel.Lux2000
                        },
                        new Sensitivity[0],
                        new[] {Time.T1min, Time.T5min, Time.T15min, Time.T30min},
                        new Time[0],
                        new Time[0],
                        new[] {Time.TOff, Time.T1min, Time.T5min, Time.T10min, Time.T15min, Time.T30min, Time.T60min, Time.TOn},
                        new Percentage[0],
                        new Percentage[0],
                        new Percentage[0]
                        );

                case ProductType.SG360PresenceDALIMasterBasic12m:
                    return new ProductUnidirectionalDali(productId, Protocol.Calbetra, gateway,
                        130,
                        new[]
                        {
                            Command.DimMinus, Command.DimPlus, Command.DimMinusAll, Command.DimPlusAll, Command.Test,
                            Command.LightOnOffAll, Command.LightOnOff, Command.Auto, Command.FactoryReset,
                            Command.BurnInOn, Command.BurnInOff, Command.AssignZonesStart,
                            Command.ChangeZonesStart, Command.AssignZone, Command.AssignNext, Command.AssignZonesFinish,
                            Command.LuxPlus, Command.LuxPlusHold, Command.LuxPlusReleased, Command.LuxMinus, Command.LuxMinusHold, Command.LuxMinusReleased,
                            Command.StatusTime1, Command.StatusTime2, Command.StatusLuxLevel, Command.StatusBurnIn,
                            Command.StatusMode, Command.StatusMinOrOff, Command.Status23DaylightZones, Command.StatusZone,
                            Command.StatusAutoSemi, Command.StatusVersion
                        },
                        new[]
                        {
                            LightLevel.Lux100, LightLevel.Lux200, LightLevel.Lux300, LightLevel.Lux400,
                            LightLevel.Lux500, LightLevel.Lux600, LightLevel.Lux700, LightLevel.Lux800,
                            LightLevel.Lux900, LightLevel.Lux1000
                        },
                        new[] {Sensitivity.Off, Sensitivity.Sens1, Sensitivity.Sens2, Sensitivity.Sens3, Sensitivity.Sens4},
                        new []{Time.T5min, Time.T10min, Time.T15min, Time.T30min, Time.T45min, Time.T60min, Time.TOn},
                        new Time[0],
                        new Time[0],
                        new []{Time.TOff, Time.T5min, Time.T10min, Time.T15min, Time.T30min, Time.T45min, Time.T60min, Time.TOn},
                        new Percentage[0],
                        new Percentage[0],
                        new Percentage[0]
                        );

                case ProductType.SG360PresenceDALIMasterComfort24m:
                    return new ProductUnidirectionalDali(productId, Protocol.Calbetra, gateway,
                        130,
                        new[]
                        {
                            Command.DimMinus, Command.DimPlus, Command.DimMinusAll, Command.DimPlusAll, Command.Test,
                            Command.LightOnOffAll, Command.LightOnOff, Command.Auto, Command.SaveScene1,
                            Command.SaveScene2, Command.SaveScene3, Command.SaveScene4, Command.RecallScene1,
                            Command.RecallScene2, Command.RecallScene3, Command.RecallScene4, Command.FactoryReset,
                            Command.BurnInOn, Command.BurnInOff, Command.AssignZonesStart,
                            Command.ChangeZonesStart, Command.AssignZone, Command.AssignNext, Command.AssignZonesFinish,
                            Command.CalibrateLux, Command.LuxPlus, Command.LuxPlusHold, Command.LuxPlusReleased, Command.LuxMinus, Command.LuxMinusHold, Command.LuxMinusReleased,
                            Command.StatusTime1, Command.StatusTime2, Command.StatusTime3, Command.StatusTime4,
                            Command.StatusLuxLevel, Command.StatusBurnIn, Command.StatusMode, Command.StatusMinOrOff,
                            Command.Status23DaylightZones, Command.StatusZone, Command.StatusAutoSemi,
                            Command.StatusCalibration, Command.StatusVersion
                        },
                        new[]
                        {
                            LightLevel.Lux100, LightLevel.Lux200, LightLevel.Lux300, LightLevel.Lux400,
                            LightLevel.Lux500, LightLevel.Lux600, LightLevel.Lux700, LightLevel.Lux800,
                            LightLevel.Lux900,LightLevel.Lux1000
                        },
                        new[] {Sensitivity.Off, Sensitivity.Sens1, Sensitivity.Sens2, Sensitivity.Sens3, Sensitivity.Sens4},
                        new[] {Time.T5min, Time.T10min, Time.T15min, Time.T30min, Time.T45min, Time.T60min, Time.TOn},
                        new[] {Time.T5min, Time.T10min, Time.T15min, Time.T30min, Time.T45min, Time.T60min, Time.TOn},
                        new[] {Time.T5min, Time.T10min, Time.T15min, Time.T30min, Time.T45min, Time.T60min, Time.TOn},
                        new[] {Time.TOff, Time.T5min, Time.T10min, Time.T15min, Time.T30min, Time.T45min, Time.T60min, Time.TOn},
                        new[] {Percentage.Percent0, Percentage.Percent5, Percentage.Percent10, Percentage.Percent15, Percentage.Percent20, Percentage.Percent25, Percentage.Percent30, Percentage.Percent35, Percentage.Percent40, Percentage.Percent45, Percentage.Percent50, Percentage.Percent55, Percentage.Percent60, Percentage.Percent65, Percentage.Percent70, Percentage.Percent75, Percentage.Percent80, Percentage.Percent85, Percentage.Percent90, Percentage.Percent95, Percentage.Percent100},
                        new[] {Percentage.Percent0, Percentage.Percent5, Percentage.Percent10, Percentage.Percent15, Percentage.Percent20, Percentage.Percent25, Percentage.Percent30, Percentage.Percent35, Percentage.Percent40, Percentage.Percent45, Percentage.Percent50, Percentage.Percent55, Percentage.Percent60, Percentage.Percent65, Percentage.Percent70, Percentage.Percent75, Percentage.Percent80, Percentage.Percent85, Percentage.Percent90, Percentage.Percent95, Percentage.Percent100},
                        new[] {Percentage.Percent0, Percentage.Percent5, Percentage.Percent10, Percentage.Percent15, Percentage.Percent20, Percentage.Percent25, Percentage.Percent30, Percentage.Percent35, Percentage.Percent40, Percentage.Percent45, Percentage.Percent50, Percentage.Percent55, Percentage.Percent60, Percentage.Percent65, Percentage.Percent70, Percentage.Percent75, Percentage.Percent80, Percentage.Percent85, Percentage.Percent90, Percentage.Percent95, Percentage.Percent100}
                    );

                case ProductType.SG360PresenceMasterDuo24m:
                    return new ProductUnidirectionalCalbetra(productId, gateway, Protocol.Calbetra,
                        new[]
                        {
                            Command.TestOn, Command.TestOff, Command.PushLong, Command.LightOnOffChannel1,
                            Command.LightOnOffChannel2, Command.IndicationOnOff, Command.FactoryReset,
                            Command.StatusChannel1, Command.StatusChannel2, Command.Channel1, Command.Channel2,
                            Command.Unlock, Command.Lock
                        },
                        new[]
                        {
                            LightLevel.Learn, LightLevel.Lux20, LightLevel.Lux50, LightLevel.Lux100, LightLevel.Lux200,
                            LightLevel.Lux300, LightLevel.Lux400, LightLevel.Lux500, LightLevel.Lux700,
                            LightLevel.Lux1000, LightLevel.LuxEndless
                        },
                        new Sensitivity[0],
                        new[] {Time.Impulse, Time.T2min, Time.T5min, Time.T10min, Time.T15min, Time.T30min, Time.T60min});

                default:
                    throw new Exception($"Unable to create product instance for type {productId}");
            }
        }
    }
}

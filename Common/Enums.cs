/*
 * Holds fixed business process ids and the service's status codes as enums. FormCode and
 * FormCodeforAlteration pair up by member position, not by value: 1191 pairs with 1207, but 1368
 * pairs with 1401. EnumStatus is what StatusId in service replies is compared against.
 */
namespace Common
{
    /// <summary>Business processes of stamping and sealing whose active licences are renewed or altered.</summary>
    public enum FormCode
    {
        /// <summary>
        /// The values are neither sorted nor contiguous: some processes sit in the 119x range and
        /// the rest in the 136x–139x and 148x–149x ranges.
        /// </summary>
        WeightandMeasuresRenewalBpId = 1191,
        CaratWeightRenewalBpId = 1368,
        CylinderKnobRenewalBpId = 1369,
        SheetMetalRenewalBpId = 1370,
        IronHexagonalRenewalBpId = 1371,
        ConicalLitersRenewalBpId = 1372,
        ClothMeterRenewalBpId = 1373,
        BeamScalesRenewalBpId = 1374,
        BeamScalesDiaRenewalBpId = 1375,
        PegMeasuresRenewalBpId = 1376,
        CounterScaleRenewalBpId = 1377,
        SpringBalancesRenewalBpId = 1378,
        SteelTapeRenewalBpId = 1379,
        ElectronicInstrumentRenewalBpId = 1193,
        NonAutomaticWtInstrumentBpId = 1381,
        SelfSemiIndicatingInstrumentBpId = 1382,
        AutomaticWtInstrumentBpId = 1383,
        PlatformBalanceRenewalBpId = 1384,
        ElectronicBalanceRenewalBpId = 1385,
        PlatformBalanceProRenewalBpId = 1386,
        FlowMeterRenewalBpId = 1195,
        PetrolPumpRenewalBpId = 1196,
        ProvenMeasuresRenewalBpId = 1366,
        TankLorryRenewalBpId = 1197,
        DispendingUnitRenewalBpId = 1388,
        BulletTankRenewalBpId = 1389,
        StorageTankRenewalBpId = 1390,
        VolumeFilterRenewalBpId = 1391,
        AutoTaxiMeterRenewalBpId = 1192,
        DiscontinueTotalMachineBpId = 1487,
        LengthMeasuresRenewalBpId = 1490,
    }

    public static class EnumValueMaping
    {
        /// <summary>The renewal and alteration business process of each FormCode, in the same order.</summary>
        public enum FormCodeforAlteration
        {
            /// <summary>
            /// Pairs with WeightandMeasuresRenewalBpId because both are the first member of their
            /// enum.
            /// </summary>
            OthersFormBPIdforAlt = 1207,
            CaratWeightFormBPIdforAlt = 1401,
            CylinderKnobFormBPIdforAlt = 1402,
            SheetMetalFormBPIdforAlt = 1403,
            IronHexagonalFormBPIdforAlt = 1404,
            ConicalLitersFormBPIdforAlt = 1405,
            ClothMeterFormBPIdforAlt = 1406,
            BeamScalesFormBPIdforAlt = 1407,
            BeamScalesDiaFormBPIdforAlt = 1408,
            PegMeasuresFormBPIdforAlt = 1409,
            CounterScaleFormBPIdforAlt = 1410,
            SpringBalancesFormBPIdforAlt = 1411,
            SteelTapeFormBPIdforAlt = 1412,
            ElectronicInstrumentFormBPIdforAlt = 1208,
            NonAutomaticWtInstrumentFormBPIdforAlt = 1413,
            SelfSemiIndicatingInstrumentFormBPIdforAlt = 1414,
            AutomaticWtInstrumentFormBPIdforAlt = 1415,
            PlatformBalanceFormBPIdforAlt = 1416,
            ElectronicBalanceFormBPIdforAlt = 1417,
            PlatformBalanceProFormBPIdforAlt = 1418,
            FlowMeterFormBPIdforAlt = 1210,
            PetrolPumpFormBPIdforAlt = 1211,
            ProvenMeasuresFormBPIdforAlt = 1423,
            TankLorryFormBPIdforAlt = 1212,
            DispendingUnitFormBPIdforAlt = 1419,
            BulletTankFormBPIdforAlt = 1420,
            StorageTankFormBPIdforAlt = 1421,
            VolumeFilterFormBPIdforAlt = 1422,
            AutoTaxiMeterFormBPIdforAlt = 1213,
            DiscontinueTotalMachineFormBPIdforAlt = 1488,
            LengthMeasuresFormBPIdforAlt = 1491,
        }
    }

    /// <summary>The StatusId that the service answers with.</summary>
    public enum EnumStatus
    {
        /// <summary>
        /// Replies are checked against Success, as ucAttachment does; it shows any other code as an
        /// error with the reply's message.
        /// </summary>
        Success = 1,
        Failure = 2,
        /// <summary>
        /// Codes 3 and 4 have no member here, so casting them gives an unnamed EnumStatus value.
        /// </summary>
        RecordExistAlreadyCannotBeAdded = 5,
    }
}

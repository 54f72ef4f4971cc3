using DevExpress.XtraReports.UI;

namespace Common.ReportDevExp
{
    /// <summary>The licence certificates of stamping and sealing that are mailed to the applicant, one layout per kind of instrument.</summary>
    public class rptWMLicense : XtraReport
    {
        public XRLabel xrLblFirmlocailty = new XRLabel();
    }

    public class rptElectronicInstrumetLicense : XtraReport { }

    public class rptFlowMeterLicense : XtraReport { }

    public class rptPetrolPupmLicense : XtraReport { }

    public class rptTankLorryLicense : XtraReport { }

    public class rptAutoandTaxiLicense : XtraReport { }
}

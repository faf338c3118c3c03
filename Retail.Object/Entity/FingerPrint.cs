namespace Retail.Object
{
    /// <summary>PB_FingerPrint: a member's fingerprint templates, as the BioStar server scans and stores them.</summary>
    public class FingerPrint : EntityBase
    {
        public string Member_CODE { get; set; }
        public string Template_Type { get; set; }
        public string Quality0 { get; set; }
        public string template0 { get; set; }
        public string template1 { get; set; }
        public string template_image0 { get; set; }
        public string template_image1 { get; set; }
        public string raw_image0 { get; set; }
        public string raw_image1 { get; set; }
    }
}

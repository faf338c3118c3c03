/*
 * Carries a fingerprint scan result: the device response base plus one template holding finger
 * index, mask, enroll quality, two templates and their template and raw images.
 */
namespace VelveTro.BioStar.DTOs
{
    public class BS_ScanFingerprintResponse : DTOs.RequestResponse.BaseClasses.BS_DeviceresponseBase
    {
        public BS_FingerprintTemplate FingerprintTemplate { get; set; } 
    }

    public class BS_FingerprintTemplate
    {
        public string finger_index { get; set; }
        public string finger_mask { get; set; }
        public string enroll_quality { get; set; }
        /// <summary>
        /// Each data field comes as a 0 and 1 pair, with matching template image and raw image
        /// fields beside it.
        /// </summary>
        public string template0 { get; set; }
        public string template1 { get; set; }
        public string template_image0 { get; set; }
        public string template_image1 { get; set; }
        public string raw_image0 { get; set; }
        public string raw_image1 { get; set; }
        /// <summary>
        /// isNew is the only bool here; every other field is a string.
        /// </summary>
        public bool isNew { get; set; }
    }
}

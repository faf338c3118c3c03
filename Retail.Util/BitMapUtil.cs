using System.Drawing;
using System.IO;

namespace Retail.Util
{
    /// <summary>Images kept as bytes (store logo, receipt label images).</summary>
    public class BitMapUtil
    {
        private static readonly BitMapUtil instance = new BitMapUtil();
        public static BitMapUtil Instance { get { return instance; } }

        /// <summary>The image the bytes hold; null for null or empty bytes.</summary>
        public Image ByteArrayToImage(byte[] data)
        {
            if (data == null || data.Length == 0) return null;
            using (var ms = new MemoryStream(data))
            using (var img = Image.FromStream(ms))
            {
                return new Bitmap(img);
            }
        }
    }
}

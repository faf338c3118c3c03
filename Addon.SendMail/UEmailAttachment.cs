namespace Addon.SendMail
{
    /// <summary>A file attached to a mail: its name, content and media type.</summary>
    public class UEmailAttachment
    {
        public UEmailAttachment(string fileName, byte[] content, string mediaType)
        {
            FileName = fileName;
            Content = content;
            MediaType = mediaType;
        }

        public string FileName { get; }
        public byte[] Content { get; }
        public string MediaType { get; }

        /// <summary>An attachment with a name and some content.</summary>
        public static bool IsValidAttachment(UEmailAttachment attachment)
        {
            return attachment != null && !string.IsNullOrWhiteSpace(attachment.FileName) && attachment.Content != null && attachment.Content.Length > 0;
        }
    }
}

using System;
using System.Collections.Generic;
using Retail.Component.Base;
using Retail.Object;

namespace Addon.SendMail
{
    /// <summary>A form that builds its own mail attachments for an auto mail group.</summary>
    public interface IAutoSendMail : IDisposable
    {
        UForm uForm { get; }
        List<UEmailAttachment> AutoSendMail(AutoMailLayoutOptionsGroup group);
    }
}

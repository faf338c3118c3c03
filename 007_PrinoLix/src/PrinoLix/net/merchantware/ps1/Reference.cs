using System.CodeDom.Compiler;

namespace PrinoLix.net.merchantware.ps1
{
	[GeneratedCode("System.Web.Services", "4.6.1038.0")]
	public delegate void ApplyTipCompletedEventHandler(object sender, ApplyTipCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.6.1038.0")]
	public delegate void CaptureSignatureTiffCompletedEventHandler(object sender, CaptureSignatureTiffCompletedEventArgs e);
}

using System.Runtime.CompilerServices;

// UChargeLibrary drives the modem and PIN pad through DialUpOperation and PinPadOperation.
[assembly: InternalsVisibleTo("UChargeLibrary")]

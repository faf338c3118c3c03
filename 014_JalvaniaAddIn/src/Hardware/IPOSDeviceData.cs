namespace Jalvania.AddIn.Hardware
{
    /// <summary>
    /// Extra data a device hands back with its reply (see IPOSDeviceResponse.ResponseExtraData).
    /// </summary>
    internal interface IPOSDeviceData
    {
    }
}

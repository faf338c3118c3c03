namespace VelveTro.BioStar.DTOs
{
    // Setting blocks of a BS_Device record; no caller reads their fields yet, so they hold none.
    public class BS_Version { }
    public class BS_Lan { }
    public class BS_Authentication { }
    public class BS_Fingerprint { }
    public class BS_Card { }
    public class BS_Display { }
    public class BS_System { }
    public class BS_Wiegand { }
    public class BS_Voip { }
    public class BS_Barcode { }
    public class BS_ScheduleId { }
}

namespace VelveTro.BioStar.DTOs
{
    /// <summary>
    /// One row of the server's user-group list; no caller reads its fields yet.
    /// </summary>
    public class BS_UG
    {
    }
}

/*
 * Response carrying a collection of BS_UG rows and total, declared outside any namespace.
 */
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;
using VelveTro.BioStar.DTOs;

public class ListUGResponse : BS_ResponseBase
{
    public BS_Collection<BS_UG> UserGroupCollection { get; set; }
}

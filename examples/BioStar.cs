// 011 and 018 (BioStar clients) against a BioStar server (the stand-in bin/BioStarServer.exe): 011's client takes
// the next free user ID, adds a member with a fingerprint and reads it back with the access groups; 018's client
// reads the same user.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelveTro.BioStar.API;
using VelveTro.BioStar.DTOs;
using VelveTro.BioStar.DTOs.RequestResponse;

namespace Examples
{
    public static class BioStarExample
    {
        public static async Task Run(string url)
        {
            var client = new BioStarService("admin", "admin", url);
            Console.WriteLine("011 login: " + await client.LoginAsync(30));
            string id = await client.FindNextAvailableUserIdAsync();
            await client.CreateNewUser(id, "Ana Lima", "555-2001", false, "1", DateTime.Today, DateTime.Today.AddDays(30),
                new List<BS_FingerprintTemplate> { new BS_FingerprintTemplate { template0 = "AAEC", template1 = "AwQF" } });
            BS_User user = await client.GetSingleUserAsync(id);
            Console.WriteLine("011 user " + user.user_id + ": " + user.name + ", " + user.fingerprint_templates.Count + " fingerprint");
            foreach (BS_AG group in (await client.ListAGs()).Rows)
                Console.WriteLine("011 access group " + group.id + ": " + group.name);

            var api = new Addon.BioStar.API.BSApiService("admin", "admin", url);
            Console.WriteLine("018 login: " + await api.LoginAsync(30));
            var reply = await api.GetAsync("api/users/" + id);
            Console.WriteLine("018 GET api/users/" + id + ": " + (int)reply.StatusCode + " " + await reply.Content.ReadAsStringAsync());
        }
    }
}

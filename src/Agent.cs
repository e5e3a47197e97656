/*
 * Plain data holder for an agent's email, name and ids; marked obsolete, so any use raises
 * compiler warnings.
 */
using System;

namespace ralmeVio.Data.Entities
{
    [Obsolete]
    public class Agent
    {
        public string Email { get; set; }

        public int MemberId { get; set; }

        public string FullName { get; set; }

        public int UserSiteId { get; set; }
    }
}

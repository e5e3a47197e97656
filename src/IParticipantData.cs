/*
 * Exposes a listing's participants as one settable queryable of result rows.
 */
using System.Linq;
using ralmeVio.Data.Entities;

namespace ralmeVio.Data.Entities
{
    public interface IParticipantData
    {
        IQueryable<ParticipantDataForListingResults> ParticipantDataForListing { get; set; }
    }
}

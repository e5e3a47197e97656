/*
 * Adds static data access for the link rows, each call creating its own Factory. Get returns one
 * row by Id or null, and List returns a template's rows in ascending Weight order. Delete does
 * nothing when the id is not found.
 */
using System.Collections.Generic;
using System.Linq;

namespace ralmeVio.Data.Entities
{
    public partial class CampaignTemplateEmail
    {
        public static CampaignTemplateEmail Get(int id)
        {
            Factory f = new Factory();
            return f.FactoryContext.CampaignTemplateEmails.FirstOrDefault(e => e.Id == id);
        }

        public static List<CampaignTemplateEmail> List(int templateId)
        {
            Factory f = new Factory();
            return f.FactoryContext.CampaignTemplateEmails.Where(e => e.TemplateId == templateId).OrderBy(e => e.Weight).ToList();
        }

        public void Save()
        {
            Factory f = new Factory();
            // Id is 0 only before the database has assigned one, so rows that already have a key
            // are not queued again and only the submit runs.
            if (Id == 0)
            {
                f.FactoryContext.CampaignTemplateEmails.InsertOnSubmit(this);
            }

            DataCore.Factory<Data.DataContext.calviNoDataContext>.SubmitChanges();

        }

        public static void Delete(int id)
        {
            CampaignTemplateEmail entity = CampaignTemplateEmail.Get(id);
            if (entity != null)
            {
                DataCore.Factory<Data.DataContext.calviNoDataContext>.Remove<CampaignTemplateEmail>(entity);
                DataCore.Factory<Data.DataContext.calviNoDataContext>.SubmitChanges();

            }

        }
    }
}

/*
 * Implements the Community change hooks, so that each assignment reaches AddActionLog with its
 * name, old value and new value and then reaches CommitActionLog. It also gives OnCreated an empty
 * body and adds a typed listing. Save records the community and then calls Save on every school in
 * its collection.
 */
using Irony.Parsing;
using System.Collections.Generic;
using System.Linq;

namespace ralmeVio.Data.Entities
{
    public partial class Community : ralmeVio.DataCore.IIdentifier<int>
    {
        partial void OnIdChanging(int value)
        {
            AddActionLog("Id", Id, value);
        }

        partial void OnIdChanged()
        {
            CommitActionLog("Id");
        }

        partial void OnCommunityNameChanging(string value)
        {
            AddActionLog("CommunityName", CommunityName, value);
        }

        partial void OnCommunityNameChanged()
        {
            CommitActionLog("CommunityName");
        }

        partial void OnSeniorCommunityPresentChanging(bool? value)
        {
            AddActionLog("SeniorCommunityPresent", SeniorCommunityPresent, value);
        }

        partial void OnSeniorCommunityPresentChanged()
        {
            CommitActionLog("SeniorCommunityPresent");
        }

        partial void OnSeniorCommunityChanging(string value)
        {
            AddActionLog("SeniorCommunity", SeniorCommunity, value);
        }

        partial void OnSeniorCommunityChanged()
        {
            CommitActionLog("SeniorCommunity");
        }

        /// <summary>
        /// Empty body: the constructor does nothing beyond creating the school collection.
        /// </summary>
        partial void OnCreated()
        {
        }

        public static IEnumerable<TEntity> List<TEntity>() where TEntity : class
        {
            Factory f = new Factory();
            // Keeps only communities whose runtime type is TEntity, sorts them by CommunityName
            // and materializes the list; with TEntity as Community every row is returned, while an
            // unrelated type yields an empty list.
            return f.FactoryContext.Communities.Cast<Community>().Where(c => c is TEntity).OrderBy(c => c.CommunityName).Select(c => c as TEntity).ToList();
        }

        internal void Save()
        {
            this.SetObjectId(this.Id);
            this.AddLogsToCurrentTransaction();
            // Each school is saved after the community's own id and logs have been handed over.
            if (this.CommunitySchools != null)
            {
                foreach (CommunitySchool cs in this.CommunitySchools)
                {
                    cs.Save();
                }
            }
        }
    }
}

/*
 * Maps rows of dbo.PropertyTypeSubtypes as a LINQ to SQL entity. Each row links a property type to
 * a property subtype and can be scoped to a site or an MLS system, with a weight for ordering and
 * an IncludeExclude flag. Property setters raise change events for change tracking and keep the
 * foreign-key fields in step with the two associations. The static methods query rows through
 * Factory contexts and work out which subtypes a type shows by layering global rows, MLS rows and
 * site rows; several of them pass their results through CacheUtil, built on a file path read from
 * configuration. Save and Delete submit changes and then rewrite that file.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Configuration;
using System.Web;
using System.IO;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using Irony.Parsing;
using System.Data.Linq;
using System.ComponentModel;
using ralmeVio.Log;

namespace ralmeVio.Data.Entities
{
  [Table(Name = "dbo.PropertyTypeSubtypes")]
  public class PropertyTypeSubtype : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
  {
		/// <summary>
		/// One shared instance is sent with every PropertyChanging event, so a listener cannot tell
		/// from the arguments which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int id;
		
		private int propertyTypeId;
		
		private int propertySubtypeId;
		
		private int? siteId;
		
		private int? weight;
		
		private int? includeExclude;

		private int? mlsSystem;

    private EntityRef<PropertySubType> propertySubType;

    private EntityRef<PropertyType> propertyType;

    /// <summary>
    /// Empty hook that the constructor calls as its last step.
    /// </summary>
    private void OnCreated()
    {
      ;
    }
    
    public PropertyTypeSubtype()
    {
      // A default EntityRef has no loaded or assigned value, so the first assignment to either
      // association setter always runs the setter body, even when it assigns null.
      this.propertySubType = default(EntityRef<PropertySubType>);
      this.propertyType = default(EntityRef<PropertyType>);
      OnCreated();
    }
    
    /// <summary>
    /// The database generates the key and AutoSync.OnInsert copies it back after insert, so a value
    /// of 0 means the row has not been inserted yet, which Save relies on.
    /// </summary>
    [Column(Name="ID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
    public int Id
    {
      get
      {
        return this.id;
      }
      set
      {
        // Equal values are skipped so that no change events fire when nothing changed; every
        // setter below follows the same order: PropertyChanging, then the write, then
        // PropertyChanged.
        if ((this.id != value))
        {
          this.SendPropertyChanging();
          this.id = value;
          this.SendPropertyChanged("Id");
        }
      }
    }
    
    [Column(Name="PropertyTypeID", Storage="propertyTypeId", DbType="Int NOT NULL")]
    public int PropertyTypeId
    {
      get
      {
        return this.propertyTypeId;
      }
      set
      {
        if ((this.propertyTypeId != value))
        {
          this.SendPropertyChanging();
          this.propertyTypeId = value;
          this.SendPropertyChanged("PropertyTypeId");
        }
      }
    }
    
    [Column(Name="PropertySubtypeID", Storage="propertySubtypeId", DbType="Int NOT NULL")]
    public int PropertySubtypeId
    {
      get
      {
        return this.propertySubtypeId;
      }
      set
      {
        if ((this.propertySubtypeId != value))
        {
          this.SendPropertyChanging();
          this.propertySubtypeId = value;
          this.SendPropertyChanged("PropertySubtypeId");
        }
      }
    }
    
    [Column(Storage="siteId", DbType="int")]
    public int? SiteId
    {
      get
      {
        return this.siteId;
      }
      set
      {
        // For nullable fields, null compared with a number counts as different, so setting 5 over
        // null (or null over 5) raises both events.
        if ((this.siteId != value))
        {
          this.SendPropertyChanging();
          this.siteId = value;
          this.SendPropertyChanged("SiteId");
        }
      }
    }
    
    [Column(Storage="weight", DbType="int")]
    public int? Weight
    {
      get
      {
        return this.weight;
      }
      set
      {
        if ((this.weight != value))
        {
          this.SendPropertyChanging();
          this.weight = value;
          this.SendPropertyChanged("Weight");
        }
      }
    }
    
    [Column(Storage="includeExclude", DbType="int")]
    public int? IncludeExclude
    {
      get
      {
        return this.includeExclude;
      }
      set
      {
        if ((this.includeExclude != value))
        {
          this.SendPropertyChanging();
          this.includeExclude = value;
          this.SendPropertyChanged("IncludeExclude");
        }
      }
    }
    
    [Column(Storage="mlsSystem", DbType="int")]
    public int? MlsSystem
    {
      get
      {
        return this.mlsSystem;
      }
      set
      {
        if ((this.mlsSystem != value))
        {
          this.SendPropertyChanging();
          this.mlsSystem = value;
          this.SendPropertyChanged("MlsSystem");
        }
      }
    }
		
		[Association(Name="PropertySubType_PropertyTypeSubtype", Storage="propertySubType", ThisKey="PropertySubtypeId", OtherKey="Id", IsForeignKey=true)]
		public PropertySubType PropertySubType
    {
      get
      {
        return this.propertySubType.Entity;
      }
      set
      {
        PropertySubType previousValue = this.propertySubType.Entity;
        // The body also runs when the reference was never loaded or assigned, even if
        // previousValue and value are both null.
        if (((previousValue != value) 
              || (this.propertySubType.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            // Entity is cleared before the old subtype's collection is changed, so if that Remove
            // re-enters this setter with null, previousValue and value are both null and the body
            // is skipped.
            this.propertySubType.Entity = null;
            previousValue.PropertyTypes.Remove(this);
          }
          this.propertySubType.Entity = value;
          if ((value != null))
          {
            value.PropertyTypes.Add(this);
            // The key field is written directly rather than through PropertySubtypeId, so no
            // separate change event is raised for the key; clearing the association sets the key
            // to 0.
            this.propertySubtypeId = value.Id;
          }
          else
          {
            this.propertySubtypeId = default(int);
          }
          this.SendPropertyChanged("PropertySubType");
        }
      }
    }
		
		[Association(Name="PropertyType_PropertyTypeSubtype", Storage="propertyType", ThisKey="PropertyTypeId", OtherKey="Id", IsForeignKey=true)]
		public PropertyType PropertyType
    {
      get
      {
        return this.propertyType.Entity;
      }
      set
      {
        PropertyType previousValue = this.propertyType.Entity;
        // Same pattern as PropertySubType: a call with an unchanged value does nothing once the
        // reference has been loaded or assigned.
        if (((previousValue != value) 
              || (this.propertyType.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this.propertyType.Entity = null;
            previousValue.PropertySubtypes.Remove(this);
          }
          this.propertyType.Entity = value;
          if ((value != null))
          {
            value.PropertySubtypes.Add(this);
            // Keeps PropertyTypeId equal to the assigned type's Id; assigning null sets it to 0.
            this.propertyTypeId = value.Id;
          }
          else
          {
            this.propertyTypeId = default(int);
          }
          this.SendPropertyChanged("PropertyType");
        }
      }
    }

    #region INotifyPropertyChanged, INotifyPropertyChanging Members

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The handler is checked for null because an event with no subscribers is null and invoking it
    /// would throw.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
      if ((this.PropertyChanging != null))
      {
        this.PropertyChanging(this, emptyChangingEventArgs);
      }
    }

    protected virtual void SendPropertyChanged(String propertyName)
    {
      if ((this.PropertyChanged != null))
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion



    /// <summary>
    /// Gives the path of the file that CacheUtil is built on here and that RefreshStorageFile
    /// rewrites.
    /// </summary>
    static string StorageFile
    {
      get
      {
	      // Inside a web request, the configured path is mapped to a physical path on the server.
	      if (HttpContext.Current != null)
	      {
		      return HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["CountListingsDependencyFile"]);
	      }

	      var path = "CountListingsDependencyFile";
	      // Outside a request, a per-machine key is tried first: on a machine named BUILD01 the
	      // key read is "CountListingsDependencyFile_Local_BUILD01". If that is missing or empty,
	      // "CountListingsDependencyFile_Local" is read. If neither exists, the result is null.
	      var storageFile = ConfigurationManager.AppSettings[path + "_Local_" + System.Environment.MachineName];
	      if (string.IsNullOrEmpty(storageFile))
	      {
		      storageFile = ConfigurationManager.AppSettings[path + "_Local"];
	      }

	      return storageFile;
      }
    }

    /// <summary>
    /// Rewrites the storage file after data changes. Its old content is replaced by a single line
    /// break, so the file's content and write time change on every call.
    /// </summary>
    public static void RefreshStorageFile()
    {
      try
      {
        using (var writer = new StreamWriter(StorageFile))
        {
          writer.WriteLine();
          writer.Close();
        }
      }
      catch (Exception ex)
      {
        // Any failure, such as a null or unreachable path, is logged and swallowed, so Save and
        // Delete do not fail after their changes are already submitted.
        ObjectDumper.Error(ex);
      }
    }

    /// <summary>
    /// Rows whose PropertyTypeId matches, with no site or MLS filtering.
    /// </summary>
    public static List<PropertyTypeSubtype> ListForPropertyType(int propertyTypeID)
    {
      return Factory<DataContext.calviNoDataContext>.List<PropertyTypeSubtype>().Where(p => p.PropertyTypeId == propertyTypeID).ToList();

    }

    public static IList<PropertySubType> ListAll(string propertyTypeName)
    {
	    var f = new Factory();
      var target = new DistinctPropertySubtype();
      // Subtypes of every row for the named type, whatever their site or MLS scope. ToList runs
      // the query before Distinct, so the custom comparer runs in memory rather than being sent to
      // SQL.
      var retVal = f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
        .Where(tst => tst.PropertyType.Name == propertyTypeName)
        .OrderBy(tst => tst.PropertySubType.Name)
        .OrderBy(tst => tst.Weight)
        .Select(tst => tst.PropertySubType).ToList().Distinct(target).ToList();
      return retVal;
    }

    public static List<PropertySubType> List()
    {
      return Factory<DataContext.calviNoDataContext>.List<PropertySubType>();
    }


    public static List<PropertyTypeSubtype> ListByPropertySubTypeID(int propertySubTypeId)
    {
      var f = new Factory();
      var retVal = f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
        .Where(tst => tst.PropertySubtypeId == propertySubTypeId)
        .OrderBy(tst => tst.PropertySubType.Name)
        .OrderBy(tst => tst.Weight).ToList();
      return retVal;
    }

    /// <summary>
    /// Resolves the subtypes shown for a property type on one site, layering MLS rows and then site
    /// rows, with global rows as a fallback. mlsIds must not be null because it is enumerated to
    /// build the cache key.
    /// </summary>
    public static IList<PropertySubType> List(string propertyTypeName, int siteId, string filter, List<int> mlsIds)
    {
      var cacheUtil = new CacheUtil(StorageFile);

      var cacheId = string.Empty;
      // Builds the MLS part of the key. For ids [3, 7] this gives "3_7_", so [7, 3] produces a
      // different key. An empty list adds nothing.
      foreach (var key in mlsIds)
      {
        cacheId += string.Format("{0}_", key);
      }

      // For type "Residential", site 12, a null filter and ids [3, 7], the key ends
      // "_Residential_12__3_7_"; every argument that changes the result is part of the key.
      var cacheKey = string.Format("List{0}_{1}_{2}_{3}_{4}", typeof(PropertySubType).FullName, propertyTypeName, siteId, filter, cacheId);

      IList<PropertySubType> retVal = null;
      retVal = cacheUtil.GetFromCache<IList<PropertySubType>>(cacheKey,
        delegate
        {
	        var f = new Factory();

	        // Loads rows of the named type that are global (no MLS and no site), belong to one of
	        // the given MLS ids, or belong to this site. mlsIds.Contains becomes an IN list in
	        // SQL.
	        var query = f.FactoryContext.PropertyTypeSubtypes
		        .Where(ptst => ptst.PropertyType.Name == propertyTypeName
		                       && (ptst.MlsSystem == null && ptst.SiteId == null
		                           || ptst.PropertyType.Name == propertyTypeName && mlsIds.Contains(ptst.MlsSystem.Value)
		                           || ptst.PropertyType.Name == propertyTypeName && ptst.SiteId == siteId));

	        // The filter's "(Name" is rewritten to "(PropertySubTypesName" before AddCriteriaTree
	        // applies it; a null filter is passed on as null.
	        var propertyTypeSubtypes = QueryExtensions.AddCriteriaTree(query, filter != null ? filter.Replace("(Name", "(PropertySubTypesName") : null)
		        .ToList();

	        var tmplist = new List<PropertyTypeSubtype>();

	        // First layer: MLS rows not tied to a site, in query order. Entries are matched by
	        // subtype name, case-insensitively, so two subtypes with the same name count as one
	        // entry.
	        foreach (var ptst in propertyTypeSubtypes.Where(p => p.SiteId == null && p.MlsSystem != null).ToList())
	        {
		        // A 1 adds the row if its name is new. The next check then finds that entry, so
		        // the row ends up replacing any earlier entry with the same name and moves to the
		        // end.
		        if (ptst.IncludeExclude == 1 && !tmplist.Any(a => a.PropertySubType.Name.Equals(ptst.PropertySubType.Name, StringComparison.InvariantCultureIgnoreCase)))
		        {
			        tmplist.Add(ptst);
		        }

		        if (ptst.IncludeExclude == 1 && tmplist.Any(a => a.PropertySubType.Name.Equals(ptst.PropertySubType.Name, StringComparison.InvariantCultureIgnoreCase)))
		        {
			        tmplist.Remove(tmplist.Where(a => a.PropertySubType.Name == ptst.PropertySubType.Name).FirstOrDefault());
			        tmplist.Add(ptst);
		        }

		        // A 0 removes an entry with that name added by an earlier row. Values other than 0
		        // and 1, including null, change nothing.
		        if (ptst.IncludeExclude == 0 && tmplist.Any(a => a.PropertySubType.Name.Equals(ptst.PropertySubType.Name, StringComparison.InvariantCultureIgnoreCase)))
		        {
			        tmplist.Remove(tmplist.Where(a => a.PropertySubType.Name == ptst.PropertySubType.Name).FirstOrDefault());
		        }
	        }

	        // Second layer: rows for this site, using the same rules, so a site row overrides the
	        // MLS result. For example, MLS rows A=1, B=1 and A=0 leave [B]; site rows C=1 and B=0
	        // then leave [C].
	        foreach (var pst in propertyTypeSubtypes.Where(p => p.SiteId == siteId).ToList())
	        {
		        if (pst.IncludeExclude == 1 && !tmplist.Any(a => a.PropertySubType.Name.Equals(pst.PropertySubType.Name, StringComparison.InvariantCultureIgnoreCase)))
		        {
			        tmplist.Add(pst);
		        }

		        if (pst.IncludeExclude == 1 && tmplist.Any(a => a.PropertySubType.Name.Equals(pst.PropertySubType.Name, StringComparison.InvariantCultureIgnoreCase)))
		        {
			        tmplist.Remove(tmplist.Where(a => a.PropertySubType.Name == pst.PropertySubType.Name).FirstOrDefault());
			        tmplist.Add(pst);
		        }

		        if (pst.IncludeExclude == 0 && tmplist.Any(a => a.PropertySubType.Name.Equals(pst.PropertySubType.Name, StringComparison.InvariantCultureIgnoreCase)))
		        {
			        tmplist.Remove(tmplist.Where(a => a.PropertySubType.Name == pst.PropertySubType.Name).FirstOrDefault());
		        }
	        }

	        // Global rows are used only when both layers produced nothing. A site that includes a
	        // single subtype therefore shows that one alone, with no globals added.
	        if (tmplist.Count() == 0)
	        {
		        foreach (var t in propertyTypeSubtypes.Where(p => p.SiteId == null && p.MlsSystem == null).ToList())
		        {
			        if (!tmplist.Any(a => a.PropertySubType.Name.Equals(t.PropertySubType.Name, StringComparison.InvariantCultureIgnoreCase)))
			        {
				        tmplist.Add(t);
			        }
		        }
	        }

	        // The sort by Weight is stable, and null weights sort before any number. Entries with
	        // equal weights keep the order the layers built.
	        retVal = tmplist.OrderBy(o => o.Weight).Select(rv => rv.PropertySubType).ToList();

	        return retVal;
        });
      return retVal;
    }

    [Obsolete("This is not used anywhere anymore - possible candidate for removal from code")]
    public static List<PropertySubType> List(int siteId)
    {
      // Subtypes for one site, falling back when the site has none.
      var cacheUtil = new CacheUtil(StorageFile);
      var cacheKey = string.Format("List{0}_{1}", typeof(PropertySubType).FullName, siteId);

      List<PropertySubType> retVal = null;
      retVal = cacheUtil.GetFromCache<List<PropertySubType>>(cacheKey,
                                                                 delegate
                                                                   {
	                                                                   var f = new Factory();

                                                                     retVal = f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
                                                                       .Where(tst => tst.SiteId == siteId)
                                                                       .OrderBy(tst => tst.PropertySubType.Name)
                                                                       .OrderBy(tst => tst.Weight)
                                                                       .Select(tst => tst.PropertySubType).ToList();
                                                                      if (retVal.Count() < 1)
                                                                      {
	                                                                      // The fallback takes every row with no site, which
	                                                                      // includes MLS-scoped rows as well as global ones.
	                                                                      // No de-duplication is done, so a subtype can appear
	                                                                      // more than once.
	                                                                      retVal = f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
		                                                                      .Where(tst => tst.SiteId == null)
		                                                                      .OrderBy(tst => tst.PropertySubType.Name)
		                                                                      .OrderBy(tst => tst.Weight)
		                                                                      .Select(tst => tst.PropertySubType).ToList();
                                                                      }
	                                                                   return retVal;
                                                                   });
      return retVal;
    }

    [Obsolete("Should not be used anymore. Use List(string propertyTypeName, int siteId, string filter, List<int> mlsIds) instead.")]
    public static IList<PropertySubType> List(string propertyTypeName, int siteId, int mlsId)
    {
      var cacheUtil = new CacheUtil(StorageFile);
      var cacheKey = string.Format("List{0}_{1}_{2}_{3}", typeof(PropertySubType).FullName, propertyTypeName, siteId, mlsId);
      IList<PropertySubType> retVal = null;
      retVal = cacheUtil.GetFromCache<IList<PropertySubType>>(cacheKey, 
        delegate
        {
          var target = new DistinctPropertySubtype();
					var f = new Factory();
					var tempPropertyTypeSubTypes = new List<PropertyTypeSubtype>();

					// MLS rows are matched on MlsSystem alone, so rows that also carry a site are
					// included.
					var propertyTypeSubTypes = f.FactoryContext.PropertyTypeSubtypes.Where(ptst => ptst.PropertyType.Name == propertyTypeName && ptst.MlsSystem == mlsId).ToList();
	        var propertyTypeSubTypesFromSite =f.FactoryContext.PropertyTypeSubtypes.Where(ptst => ptst.PropertyType.Name == propertyTypeName && ptst.SiteId == siteId).ToList();

					// An MLS row is kept unless some site row for the same subtype has
					// IncludeExclude 0.
					foreach(var p in propertyTypeSubTypes)
					{
						bool addPropertyTypeSubType = true;
						foreach (var q in propertyTypeSubTypesFromSite)
						{
							if (q.PropertySubType.Id == p.PropertySubType.Id && (q.IncludeExclude == 0))
							{
								addPropertyTypeSubType = false;
								break;
							}
						}
						if (addPropertyTypeSubType == true)
						{
							tempPropertyTypeSubTypes.Add(p);
						}
					}

	        // Site rows with 1 are then added when their subtype is not already present. Site rows
	        // with other values are never added.
	        foreach (var q in propertyTypeSubTypesFromSite)
					{
						if (q.IncludeExclude == 1)
						{
							bool alreadyAdded = false;
							foreach (var t in tempPropertyTypeSubTypes)
							{
								if (q.PropertySubType.Id == t.PropertySubType.Id)
								{
									alreadyAdded = true;
									break;
								}
							}
							if (alreadyAdded == false)
							{
								tempPropertyTypeSubTypes.Add(q);
							}
						}
					}

          // Only when nothing was collected are global rows considered. Each one is skipped if the
          // MLS rows or the site rows exclude its subtype with 0.
          if (tempPropertyTypeSubTypes.Count() == 0)
		      {
				  var propertyTypePropertySubTypesFallback =f.FactoryContext.PropertyTypeSubtypes.Where(ptst => ptst.PropertyType.Name == propertyTypeName && ptst.MlsSystem == null && ptst.SiteId == null).ToList();

				  foreach (var r in propertyTypePropertySubTypesFallback)
					{
						bool addPropertyTypeSubType = true;
						foreach (var t in propertyTypeSubTypes)
						{
							if (t.PropertySubType.Id == r.PropertySubType.Id && t.IncludeExclude == 0)
							{
								addPropertyTypeSubType = false;
								break;
							}
						}
						if (addPropertyTypeSubType == true)
						{
							{
								// Runs only when no MLS row excluded the subtype; either exclusion
								// alone is enough to skip the global row.
								foreach (var a in propertyTypeSubTypesFromSite)
								{
									if (a.PropertySubType.Id == r.PropertySubType.Id && a.IncludeExclude == 0)
									{
										addPropertyTypeSubType = false;
										break;
									}
								}
							}
						}
						if (addPropertyTypeSubType == true)
						{
							tempPropertyTypeSubTypes.Add(r);
						}
					}
		      }

		      // The comparer removes subtypes that occur more than once after the three steps.
		      var rvl = tempPropertyTypeSubTypes.Select(rv => rv.PropertySubType).Distinct(target).ToList();

	        return rvl;
        });
      return retVal;
    }

    /// <summary>
    /// Lists the by val.
    /// </summary>
    /// <param name="propertyTypeValue">The property type value. This is the id of the record associated with the property type name, but id is converted to string, so we are actually listing the subtypes that are associated with a propertytype id that is stored in the propertytypesubtype.</param>
    /// <param name="siteId">The site id.</param>
    /// <param name="mlsId">The MLS id.</param>
    /// <returns></returns>
    [Obsolete("Should not be used anymore. Use List(string propertyTypeName, int siteId, string filter, List<int> mlsIds) instead.")]
    public static IList<PropertySubType> ListbyVal(string propertyTypeValue, int siteId, int mlsId)
    {

      CacheUtil cacheUtil = new CacheUtil(StorageFile);
      var cacheKey = string.Format("ListbyVal{0}_{1}_{2}_{3}", typeof(PropertySubType).FullName, propertyTypeValue, siteId, mlsId);
      IList<PropertySubType> retVal = null;
      retVal = cacheUtil.GetFromCache<IList<PropertySubType>>(cacheKey,
                                                                 delegate
                                                                   {
                                                                     var target2 = new DistinctPropertySubtype();
                                                                     Factory f = new Factory();
                                                                     // A row qualifies if it is global and not excluded
                                                                     // for the MLS, or it is a site row with 1, or it is
                                                                     // an MLS row with 1 and not excluded for the site or
                                                                     // the MLS. In every case a site exclusion for the
                                                                     // same subtype removes it.
                                                                     retVal = f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
                                                                       .Where(tst =>
                                                                              tst.PropertyType.Id.ToString() == propertyTypeValue &&
                                                                              (tst.SiteId == null && tst.MlsSystem == null &&
                                                                               !f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
                                                                                 .Where(ptst => ptst.MlsSystem == mlsId && ptst.IncludeExclude == 0 && ptst.PropertyType.Id.ToString() == propertyTypeValue)
                                                                                 .Select(ptst => ptst.PropertySubType).Contains(tst.PropertySubType) ||
                                                                               tst.SiteId == siteId && tst.IncludeExclude == 1 ||
                                                                               tst.MlsSystem == mlsId && tst.IncludeExclude == 1 &&
                                                                               !f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
                                                                                 .Where(ptst => ptst.SiteId == siteId && ptst.IncludeExclude == 0 && ptst.PropertyType.Id.ToString() == propertyTypeValue ||
                                                                                                ptst.MlsSystem == mlsId && ptst.IncludeExclude == 0 && ptst.PropertyType.Id.ToString() == propertyTypeValue)
                                                                                 .Select(ptst => ptst.PropertySubType).Contains(tst.PropertySubType)) &&
                                                                              !f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
                                                                                .Where(ptst => ptst.SiteId == siteId && ptst.IncludeExclude == 0 && ptst.PropertyType.Id.ToString() == propertyTypeValue)
                                                                                .Select(ptst => ptst.PropertySubType).Contains(tst.PropertySubType))
                                                                       .OrderBy(tst => tst.PropertySubType.Name)
                                                                       .OrderBy(tst => tst.Weight)
                                                                       .Select(tst => tst.PropertySubType).ToList().Distinct(target2).ToList();
                                                                       if (retVal.Count() < 1)
                                                                       {
                                                                         // If nothing qualifies, every row of the type with
                                                                         // no site is taken. No de-duplication is done in
                                                                         // this fallback.
                                                                         retVal = f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
                                                                           .Where(tst => tst.PropertyType.Id.ToString() == propertyTypeValue && tst.SiteId == null)
                                                                           .OrderBy(tst => tst.PropertySubType.Name)
                                                                           .OrderBy(tst => tst.Weight)
                                                                           .Select(tst => tst.PropertySubType).ToList();
                                                                       }

		                 return retVal;
                                                                   });
      return retVal;
    }

    /// <summary>
    /// Queues an insert only when Id is 0. Rows with a non-zero Id are not queued here. The storage
    /// file is rewritten only after SubmitChanges returns, so a failed submit leaves it untouched.
    /// </summary>
    public void Save()
    {
      Factory f = new Factory();
      if (Id.Equals(0))
      {
        f.FactoryContext.PropertyTypeSubtypes.InsertOnSubmit(this);
      }

      ralmeVio.DataCore.Factory<DataContext.calviNoDataContext>.SubmitChanges();
      RefreshStorageFile(); 
    }

    public static void Delete(PropertyTypeSubtype propertyTypeSubType)
    {
      // A null argument is ignored by Remove, but SubmitChanges and the file rewrite still run.
      Remove<PropertyTypeSubtype>(propertyTypeSubType);
      ralmeVio.DataCore.Factory<DataContext.calviNoDataContext>.SubmitChanges();
      RefreshStorageFile();
    }

    private static void Remove<T>(T obj) where T : class
    {
      if (obj != null)
      {
        Factory<DataContext.calviNoDataContext>.Remove<T>(obj);
        obj = null;
      }
    }

    /// <summary>
    /// Same selection rules as ListbyVal, except the type is matched by name and whole rows are
    /// returned. The comparer then removes duplicate rows in memory after ToList.
    /// </summary>
    public static IList<PropertyTypeSubtype> ListWebsitesAdmin(string propertyTypeName, int siteId,int mlsId)
    {
      DistinctPropertyTypeSubtype target = new DistinctPropertyTypeSubtype();
      DistinctPropertySubtype target2 = new DistinctPropertySubtype();
      Factory f = new Factory();
      var IQ = f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>();
      var retVal = IQ.Where(tst => tst.PropertyType.Name == propertyTypeName &&
                                  (tst.SiteId == null && tst.MlsSystem == null &&
                                   !f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
                                     .Where(ptst => ptst.MlsSystem == mlsId && ptst.IncludeExclude == 0 && ptst.PropertyType.Name == propertyTypeName)
                                     .Select(ptst => ptst.PropertySubType).Contains(tst.PropertySubType) ||
                                   tst.SiteId == siteId && tst.IncludeExclude == 1 ||
                                   tst.MlsSystem == mlsId && tst.IncludeExclude == 1 &&
                                   !f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
                                     .Where(ptst => ptst.SiteId == siteId && ptst.IncludeExclude == 0 && ptst.PropertyType.Name == propertyTypeName ||
                                                    ptst.MlsSystem == mlsId && ptst.IncludeExclude == 0 && ptst.PropertyType.Name == propertyTypeName)
                                     .Select(ptst => ptst.PropertySubType).Contains(tst.PropertySubType)) &&
                                  !f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
                                    .Where(ptst => ptst.SiteId == siteId && ptst.IncludeExclude == 0 && ptst.PropertyType.Name == propertyTypeName)
                                    .Select(ptst => ptst.PropertySubType).Contains(tst.PropertySubType))
                    .OrderBy(p => p.PropertySubType.Name)
                    .OrderBy(p => p.Weight)
                    .ToList();
      return retVal.Distinct(target).ToList();
    }
    public static List<PropertyTypeSubtype> ListAllforWebsitesAdmin()
    {
      // Every row, unfiltered.
      var retVal = Factory<DataContext.calviNoDataContext>.List<PropertyTypeSubtype>().ToList();
      return retVal;
    }


    public static List<PropertyTypeSubtype> GetSubTypesForAllMLS(string propertyTypeName)
    {
		  var f = new Factory();
      // Global rows whose IncludeExclude is also null. Global rows with 0 or 1 are not returned.
      return f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
        .Where(t => t.PropertyType.Name == propertyTypeName && t.IncludeExclude == null && t.MlsSystem == null && t.SiteId == null)
        .ToList();
    }

    public static List<PropertyTypeSubtype> GetSubTypesForMLS(string propertyTypeName, int mlsId)
    {
	    var f = new Factory();
	    // Rows for one MLS that have no site, whatever their IncludeExclude value.
	    return f.FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
		    .Where(t => t.PropertyType.Name == propertyTypeName && t.MlsSystem == mlsId && t.SiteId == null)
		    .ToList();
    }

    public static List<PropertyTypeSubtype> GetForSite(string propertyTypeName, int siteId)
    {
      var target = new DistinctPropertyTypeSubtype();
	    // Rows for one site that have no MLS.
	    var retVal = new Factory().FactoryContext.PropertyTypeSubtypes.Cast<PropertyTypeSubtype>()
		    .Where(t => t.PropertyType.Name == propertyTypeName && t.MlsSystem == null && t.SiteId == siteId)
		    .ToList();
		  return retVal;
    }

    /// <summary>
    /// Removes ListbyVal-style and List(siteId)-style entries from a CacheUtil created without a
    /// file path. The keys carry a fixed data-context prefix and use only propertyTypeValue and
    /// siteId.
    /// </summary>
    private static void ClearCache(int propertyTypeValue, int? siteId, int? mlsId, string propertyTypeName)
    {
      var cacheUtil = new CacheUtil();
      var cacheKey = string.Format("THREAD_CONTEXT_ralmeVio.Data.DataContext.calviNoDataContext_ListbyVal{0}_{1}_{2}", typeof(PropertySubType).FullName, propertyTypeValue, siteId);
      cacheUtil.RemoveFromCache(cacheKey);
      cacheKey = string.Format("THREAD_CONTEXT_ralmeVio.Data.DataContext.calviNoDataContext_List{0}_{1}", typeof(PropertySubType).FullName, siteId);
      cacheUtil.RemoveFromCache(cacheKey);
      cacheKey = string.Format("THREAD_CONTEXT_ralmeVio.Data.DataContext.calviNoDataContext_ListbyVal{0}_{1}_{2}", typeof(PropertySubType).FullName, propertyTypeValue, siteId);
      cacheUtil.RemoveFromCache(cacheKey);
    }
  }
}

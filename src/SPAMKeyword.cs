/*
 * Maps rows of dbo.SPAMKeyword through LINQ to SQL, each holding one required keyword under a
 * database-generated Id. Setters raise change notifications only for real changes, static helpers
 * read and delete through a new Factory, and writes go out through
 * Factory<calviNoDataContext>.SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Log.DAO;
using ralmeVio.DataCore;
using System.ComponentModel;


namespace ralmeVio.Data.Entities
{
	[Table(Name="dbo.SPAMKeyword")]
	public class SPAMKeyword: ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;

		private string _Keyword;

		public SPAMKeyword()
		{
		}
		
		/// <summary>
		/// No Name is given, so the column is Id. AutoSync.OnInsert brings the generated key back
		/// after an insert, which lets SaveOrUpdate recognise new rows by Id 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set 
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and CanBeNull is false, so Keyword must be set before the row is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Keyword", DbType="NVarChar(256) not NULL", CanBeNull=false)]
		public string Keyword
		{
			get
			{
				return this._Keyword;
			}
			set
			{
				if ((this._Keyword != value))
				{
					this.SendPropertyChanging();
					this._Keyword = value;
					this.SendPropertyChanged("Keyword");
				}
			}
            
		}

        #region INotifyPropertyChanging Members
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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

        #region method

        /// <summary>
        /// Loads every keyword into memory with no filter and no order; an empty table gives an
        /// empty list.
        /// </summary>
        public static List<SPAMKeyword> GetList()
		{
			Factory dataFactory = new Factory();			
			return dataFactory.FactoryContext.SPAMKeywords.ToList<SPAMKeyword>();
		}
	
		/// <summary>
		/// Id 0 queues an insert; any other Id only submits pending changes.
		/// </summary>
		public void SaveOrUpdate()
		{
			Factory dataFactory = new Factory();

			if (this.Id == 0)
			{
				dataFactory.FactoryContext.SPAMKeywords.InsertOnSubmit(this);
			}

			Factory<ralmeVio.Data.DataContext.calviNoDataContext>.SubmitChanges();
		}

		/// <summary>
		/// An unknown id does nothing. Unlike the ContactSPAM deletes, no action log is written
		/// before the submit.
		/// </summary>
		public static void Delete(int id)
		{
			Factory dataFactory = new Factory();
			SPAMKeyword spamKeyword = dataFactory.FactoryContext.SPAMKeywords.Where(_ => _.Id == id).SingleOrDefault();
			if (spamKeyword != null)
			{
				dataFactory.FactoryContext.SPAMKeywords.DeleteOnSubmit(spamKeyword);

				Factory<ralmeVio.Data.DataContext.calviNoDataContext>.SubmitChanges();
			}
		}
        #endregion
    }
}

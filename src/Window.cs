/*
 * Maps a row of dbo.Windows through LINQ to SQL and records each property update in an action log.
 * Every setter runs the same sequence: it logs the old and new value, raises PropertyChanging,
 * assigns the field, raises PropertyChanged, and then commits that property's log entry. The Rooms
 * association keeps each Room's Window back-reference in step with the set. Save stamps the row's
 * Id on the pending logs and hands them to the current transaction.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.Windows")]
    public class Window : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// One shared instance with an empty property name is used for every PropertyChanging
        /// event, because the change tracker only needs to know that the entity is about to change,
        /// not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int id;

        private bool? hasStormWindows;

        private bool? hasScreens;

        private string windowType;

        private EntitySet<Room> _Rooms;

        #region Extensibility Method Definitions
        private void OnCreated()
        {
        }

        /// <summary>
        /// Reads this.Id before the field is assigned, so the log receives the old value together
        /// with the incoming one.
        /// </summary>
        private void OnIdChanging(int value)
        {
            AddActionLog("Id", this.Id, value, ActionType.Update);
        }

        /// <summary>
        /// Runs only after the field holds the new value, closing the entry opened in OnIdChanging.
        /// </summary>
        private void OnIdChanged()
        {
            CommitActionLog("Id");
        }

        private void OnHasStormWindowsChanging(bool? value)
        {
            AddActionLog("HasStormWindows", this.HasStormWindows, value, ActionType.Update);
        }

        private void OnHasStormWindowsChanged()
        {
            CommitActionLog("HasStormWindows");
        }

        private void OnHasScreensChanging(bool? value)
        {
            AddActionLog("HasScreens", this.HasScreens, value, ActionType.Update);
        }

        private void OnHasScreensChanged()
        {
            CommitActionLog("HasScreens");
        }

        private void OnWindowTypeChanging(string value)
        {
            AddActionLog("WindowType", this.WindowType, value, ActionType.Update);
        }

        private void OnWindowTypeChanged()
        {
            CommitActionLog("WindowType");
        }
        #endregion

        public Window()
        {
            // Passes attach and detach callbacks so that adding a Room to the set, or removing
            // one, updates that Room's Window reference.
            this._Rooms = new EntitySet<Room>(attach_Rooms, detach_Rooms);
            OnCreated();
        }

        /// <summary>
        /// The database generates the key; AutoSync.OnInsert copies it back after an insert, and
        /// UpdateCheck.Never leaves it out of concurrency checks.
        /// </summary>
        [Column(Name="WindowID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // Assigning the current value does nothing: no log entry and no events.
                if ((this.id != value))
                {
                    this.OnIdChanging(value);
                    // Raised before the field changes so a listening change tracker can capture
                    // the original state first.
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
		
        [Column(Storage="hasStormWindows", DbType="Bit")]
        public bool? HasStormWindows
        {
            get
            {
                return this.hasStormWindows;
            }
            set
            {
                // Lifted comparison on bool? treats null and null as equal but null and false as
                // different, so a change from null to false is logged.
                if ((this.hasStormWindows != value))
                {
                    this.OnHasStormWindowsChanging(value);
                    this.SendPropertyChanging();
                    this.hasStormWindows = value;
                    this.SendPropertyChanged("HasStormWindows");
                    this.OnHasStormWindowsChanged();
                }
            }
        }
		
        [Column(Storage="hasScreens", DbType="Bit")]
        public bool? HasScreens
        {
            get
            {
                return this.hasScreens;
            }
            set
            {
                if ((this.hasScreens != value))
                {
                    this.OnHasScreensChanging(value);
                    this.SendPropertyChanging();
                    this.hasScreens = value;
                    this.SendPropertyChanged("HasScreens");
                    this.OnHasScreensChanged();
                }
            }
        }
		
        [Column(Storage="windowType", DbType="NVarChar(50)")]
        public string WindowType
        {
            get
            {
                return this.windowType;
            }
            set
            {
                // String != compares by value, so assigning an equal string held in a different
                // instance changes nothing.
                if ((this.windowType != value))
                {
                    this.OnWindowTypeChanging(value);
                    this.SendPropertyChanging();
                    this.windowType = value;
                    this.SendPropertyChanged("WindowType");
                    this.OnWindowTypeChanged();
                }
            }
        }

        [Association(Name="Window_Room", Storage="_Rooms", ThisKey="Id", OtherKey="WindowId")]
        public EntitySet<Room> Rooms
        {
            get
            {
                return this._Rooms;
            }
            set
            {
                // Assign replaces the contents of the existing set instead of replacing the set,
                // so the attach and detach callbacks stay in place.
                this._Rooms.Assign(value);
            }
        }
        /// <summary>
        /// 数据变更事件
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// 数据变更事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanging on this window before linking the room back to it.
        /// </summary>
        private void attach_Rooms(Room entity)
        {
            this.SendPropertyChanging();
            entity.Window = this;
        }

        private void detach_Rooms(Room entity)
        {
            this.SendPropertyChanging();
            entity.Window = null;
        }

        internal void Save()
        {
            // For a window that has not yet been inserted, Id is still 0 here, because the
            // generated key is only synced back on insert.
            SetObjectId(this.Id);
            AddLogsToCurrentTransaction();
        }
    }
}

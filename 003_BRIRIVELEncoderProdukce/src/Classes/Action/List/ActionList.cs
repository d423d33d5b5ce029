/*
 * Holds an in-memory list of actions and notifies subscribers of changes, leaving refresh, XML
 * export, saving and loading to subclasses. Loaded records are appended as they are; new ones are
 * numbered, passed to RecordAdded, then refreshed and announced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action.List
{
    public abstract class ActionList<T>
    {
        public event EventHandler<EventArgs> ListUpdated;
        public abstract void UpdateListData();

        public string GetConfigFile()
        {
            // Builds Config\Game\<VideoId>.xml under the application start folder.
            return System.Windows.Forms.Application.StartupPath + "\\Config\\Game\\" + Program.VideoId + ".xml";
        }

        private List<T> Data { get; set;}

        public List<T> GetData()
        {
            return Data;
        }

        public ActionList()
        {
            Data = new List<T>();
        }

        public abstract XElement GetXmlData(string tagName);

        private void OnListUpdated(EventArgs e)
        {
            var handler = ListUpdated;
            if (handler != null)
            {
                // Handlers receive a null sender.
                handler(null, e);
            }
        }

        public void RaiseListUpdate()
        {
            UpdateListData();
            OnListUpdated(new EventArgs());
        }

        public abstract void Save();

        public abstract void Load();

        public virtual void RecordAdded(T item)
        {
        }

        public void AddLoadedRecord(T item)
        {
            Data.Add(item);
        }

        public void AddRecord(T item)
        {
            // Ids run from 1 as Count plus one, so the fourth item gets 4; T needs a settable Id
            // property for the reflection call.
            int id = this.Data.Count + 1;
            item.GetType().GetProperty("Id").SetValue(item, id);
            this.Data.Add(item);
            RecordAdded(item);
            UpdateListData();
            OnListUpdated(new EventArgs());
        }
    }
}

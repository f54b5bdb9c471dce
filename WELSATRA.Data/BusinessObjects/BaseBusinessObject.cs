/*
 * Provides a base for data-layer objects that own one database context and offers static
 * reflection helpers for cleaning and merging records. Each instance holds a context that it
 * creates itself or receives from the caller, and disposes it when the object is disposed.
 * TrimAllStrings trims writable string properties in place. UpdateProperties copies bool,
 * DateTime, decimal, short, int, byte and string values from a source record onto a destination,
 * skipping source values that are null and property names the caller excludes.
 */
using System;
using System.Linq;
using WELSATRA.Data.Models;

namespace WELSATRA.Data.BusinessObjects
{
    /// <summary>
    /// Subclasses reach the database through the protected context and must dispose this object to
    /// release it.
    /// </summary>
    public class BaseBusinessObject : IDisposable
    {
        /// <summary>
        /// Context used by every subclass query; the disposal code always disposes it, whichever
        /// constructor set it.
        /// </summary>
        protected welsatraEntities _db;

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>        
        public BaseBusinessObject()
        {
            _db = new welsatraEntities();
        }


         /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="we"></param>
        public BaseBusinessObject(welsatraEntities we)
        {
            // A context passed in here is still disposed by this object's Dispose, so callers
            // sharing it must not use it afterwards.
            _db = we;
        }
        #endregion


        #region disposal
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
         Dispose(true);
         // Cleanup has already run, so the finalizer is not needed.
         GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The finalizer passes false, so the context is left alone, because it may already
            // have been finalized.
            if (disposing)
            {
                if (_db != null)
                    _db.Dispose();
            }
        }
        
        ~BaseBusinessObject()
        {
            Dispose(false); 
        }
        #endregion

        #region helper functions
        /// <summary>
        /// Returns the current date/time.
        /// </summary>
        /// <returns>
        /// Returns a valid DateTime object.
        /// </returns>
        public static DateTime GetCurrentDateTime()
        {
            // Local server time, not UTC.
            return DateTime.Now;
        }

        /// <summary>
        /// Only public string properties with a setter are trimmed. Null values are left null, and
        /// excluded names must match exactly, including case.
        /// </summary>
        public static void TrimAllStrings(object oObject, string[] excludingNames = null)
        {
            // An empty list stands in for null so the Contains filters below never receive null.
            excludingNames = excludingNames ?? new string[] { };

            // trim properties     
            var oTrimmableStringProperties = oObject.GetType().GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite && !excludingNames.Contains(x.Name));
            foreach (var oProperty in oTrimmableStringProperties)
            {
                var oValue = (oProperty.GetValue(oObject, null) as string);
                if (oValue != null)                
                    oProperty.SetValue(oObject, oValue.Trim(), null);
            }         
        }

        /// <summary>
        /// Properties are listed from the destination's type and then read from the source with the
        /// same PropertyInfo, so the source must be an instance of that type. Properties of other
        /// types, such as long or Guid, are never copied.
        /// </summary>
        public static void UpdateProperties(object oDestination, object oSource, string[] excludingNames = null)
        {
            excludingNames = excludingNames ?? new string[] { };

            // bool fields     
            var oBoolProperties = oDestination.GetType().GetProperties().Where(x => (x.PropertyType == typeof(bool) || x.PropertyType == typeof(bool?)) && x.CanWrite && !excludingNames.Contains(x.Name));
            foreach (var oProperty in oBoolProperties)
            {
                // Unboxing into a nullable lets one cast serve both bool and bool?. Only a bool?
                // property can give null, so a plain bool is always copied, false included.
                var oValue = ((bool?)oProperty.GetValue(oSource, null));
                if (oValue != null)
                    oProperty.SetValue(oDestination, oValue, null);
            }         

            // DateTime fields            
            var oDateTimeProperties = oDestination.GetType().GetProperties().Where(x => (x.PropertyType == typeof(DateTime) || x.PropertyType == typeof(DateTime?)) && x.CanWrite && !excludingNames.Contains(x.Name));
            foreach (var oProperty in oDateTimeProperties)
            {
                var oValue = ((DateTime?)oProperty.GetValue(oSource, null));
                if (oValue != null)
                    oProperty.SetValue(oDestination, oValue, null);
            }         
            
            // decimal fields            
            var oDecimalProperties = oDestination.GetType().GetProperties().Where(x => (x.PropertyType == typeof(decimal) || x.PropertyType == typeof(decimal?)) && x.CanWrite && !excludingNames.Contains(x.Name));
            foreach (var oProperty in oDecimalProperties)
            {
                var oValue = ((decimal?)oProperty.GetValue(oSource, null));
                if (oValue != null)
                    oProperty.SetValue(oDestination, oValue, null);
            }         

            // int16 fields            
            var oInt16Properties = oDestination.GetType().GetProperties().Where(x => (x.PropertyType == typeof(short) || x.PropertyType == typeof(short?)) && x.CanWrite && !excludingNames.Contains(x.Name));
            foreach (var oProperty in oInt16Properties)
            {
                var oValue = ((short?)oProperty.GetValue(oSource, null));
                if (oValue != null)
                    oProperty.SetValue(oDestination, oValue, null);
            }         
          
            // int32 fields            
            var oInt32Properties = oDestination.GetType().GetProperties().Where(x => (x.PropertyType == typeof(int) || x.PropertyType == typeof(int?)) && x.CanWrite && !excludingNames.Contains(x.Name));
            foreach (var oProperty in oInt32Properties)
            {
                var oValue = ((int?)oProperty.GetValue(oSource, null));
                // Example: a source int of 0 overwrites a destination value of 5, while a source
                // int? that is null leaves the destination's 5 unchanged.
                if (oValue != null)
                    oProperty.SetValue(oDestination, oValue, null);
            }         

            // byte fields            
            var oByteProperties = oDestination.GetType().GetProperties().Where(x => (x.PropertyType == typeof(byte) || x.PropertyType == typeof(byte?)) && x.CanWrite && !excludingNames.Contains(x.Name));
            foreach (var oProperty in oByteProperties)
            {
                var oValue = ((byte?)oProperty.GetValue(oSource, null));
                if (oValue != null)
                    oProperty.SetValue(oDestination, oValue, null);
            }

            // string fields
            var oStringProperties = oDestination.GetType().GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite && !excludingNames.Contains(x.Name));
            foreach (var oProperty in oStringProperties)
            {
                var oValue = (oProperty.GetValue(oSource, null) as string);
                // Copied strings are trimmed, so "  abc " becomes "abc". An empty string is not
                // null, so it still overwrites the destination value.
                if (oValue != null)
                    oProperty.SetValue(oDestination, oValue.Trim(), null);
            }         
        }              
        #endregion
    }
}

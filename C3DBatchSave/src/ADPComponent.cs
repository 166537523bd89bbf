/*
 * Holds a component name, which defaults to "BatchSaveTool", and a dictionary of named attribute
 * values that callers fill one entry at a time.
 */
using System.Collections.Generic;

namespace C3D_BatchSave
{
    class ADPComponent
    {
        #region Properties
        public string ComponentName { get; set; }
        public Dictionary<string, object> Attributes { get; set; }
        #endregion

        #region Constructor
        public ADPComponent()
        {
            this.ComponentName = "BatchSaveTool";
            this.Attributes = new Dictionary<string, object>();
        }
        #endregion

        public void AddAttribute(string attrName, object attrValue)
        {
            // Dictionary.Add throws ArgumentException on a duplicate attribute name, so each name
            // can be added only once.
            this.Attributes.Add(attrName, attrValue);
        }
    }

}

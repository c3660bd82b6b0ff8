/*
 * Turns a document item's metadata into property-grid rows. InitViewDetails reads every public
 * property of the metadata object by reflection and adds one row per property. It then adds one
 * row per extra key/value pair, and finally MD5 and SHA1 rows read from the item itself, all under
 * one category. Per-row try/catch blocks keep one unreadable value from dropping the rest. Without
 * metadata the method returns an empty AttachmentPropertyDetails instead of a grid, and a null or
 * wrongly typed item returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using TORTEZA.SysMessagingItems;
using GalneVan.Widgets.BriroNex.TabPages.Model;
using SysMVPCommon;
using MEA.Logger;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{   
    internal class DocumentPropertyViewPresenter : ViewPresenter
    {        
        #region < Member Variable Declaration >

        /// <summary>
        /// Source tag passed to every LogError call in this class; it is set once in the
        /// constructor.
        /// </summary>
        private string CLASS_NAME;

        #endregion

        #region < DocumentPropertyViewPresenter Constructor >

        /// <summary>
        /// DocumentPropertyViewPresenter Constructor
        /// </summary>
        public DocumentPropertyViewPresenter()
            : base()
        {
            CLASS_NAME = "DocumentPropertyViewPresenter";
            try
            {             
                // base.GetType() gives the runtime type, so the tag matches the literal for this
                // class and the literal stays if this throws.
                CLASS_NAME = Convert.ToString(base.GetType().Name);
            }
            catch (Exception p_objException)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", p_objException);
            }
        }

        #endregion

        #region < Public Methods >

        /// <summary>
        /// Navigates and returns the attachment file details object for the view to display.
        /// </summary>
        /// <param name="p_objectToView">Attachment object</param>
        /// <returns></returns>
        internal override object InitViewDetails(object p_objectToView)
        {
            // The fallback result is null until it is created after the null check, so it stays
            // null only for a null item or a failed cast.
            AttachmentPropertyDetails objSearch = null;
            DocumentItem objDocumentItem = null;

            try
            {
                #region < Attachment Details >
                objDocumentItem = (DocumentItem)p_objectToView;
                if (objDocumentItem == null)
                {
                    // The throw routes a null item into the outer catch, which logs it and returns
                    // the still-null objSearch.
                    throw new Exception("Attachment object is null.");
                }
                objSearch = new AttachmentPropertyDetails();
                // Only this branch builds a grid. With no metadata the caller receives an empty
                // AttachmentPropertyDetails object, so callers must handle both result types.
                if (objDocumentItem.MetaData != null)
                {
                    CustomPropertyGridClass objCustomPropertyGridClass;                    
                    objCustomPropertyGridClass = new CustomPropertyGridClass();
                    String objDispName = "";
                    String objCategory = "";
                    String objDescription = "";
                    CustomProperty objCustomProperty = null;                    

                    // GetProperties with no arguments returns the public instance and static
                    // properties of the metadata's runtime type, so a derived metadata type adds
                    // its own rows.
                    PropertyInfo[] properties = (objDocumentItem.MetaData).GetType().GetProperties();

                    foreach (PropertyInfo arg in properties)
                    {
                        try
                        {
                            objDispName = arg.Name;
                            objCategory = "Attachment file Details";
                            objDescription = arg.Name;

                            // Each value is fetched again by property name. An indexed property
                            // makes GetValue with a null index throw, and the inner catch logs
                            // that and moves on to the next property.
                            objCustomProperty = new CustomProperty(arg.Name, objDocumentItem.MetaData.GetType().GetProperty(arg.Name).GetValue(objDocumentItem.MetaData, null), true, true, objCategory, objDescription);
                            objCustomPropertyGridClass.Add(objCustomProperty);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "InitViewDetails  =>  foreach  ", ex);
                        }
                    }
                    // Extra pairs are appended after the reflected rows. A pair with a null key or
                    // value is skipped without logging.
                    if(objDocumentItem.MetaData != null && objDocumentItem.MetaData.m_ExtraProperty != null && objDocumentItem.MetaData.m_ExtraProperty.Count > 0)
                        foreach (KeyValuePair<String, String> keyValPair in objDocumentItem.MetaData.m_ExtraProperty)
                        {
                            try {
                                if (keyValPair.Key != null && keyValPair.Value != null)
                                {
                                    objDispName = keyValPair.Key;
                                    objCategory = "Attachment file Details";
                                    objDescription = keyValPair.Key;

                                    objCustomProperty = new CustomProperty(keyValPair.Key, keyValPair.Value, true, true, objCategory, objDescription);
                                    objCustomPropertyGridClass.Add(objCustomProperty);
                                }
                            }
                            catch (Exception ex)
                            {
                                MainUserControl.LogError(CLASS_NAME, "InitViewDetails  foreach => ", ex);
                            }
                        }

                    //Add MD5 and SHA1
                    try
                    {
                        // The hashes are read by name from the document item's type. If a property
                        // is missing, GetProperty returns null and the call throws, which the
                        // empty catch swallows, so MD5 can appear without SHA1. objCategory still
                        // holds the value last set by the loops above.
                        objCustomProperty = new CustomProperty("MD5", objDocumentItem.GetType().GetProperty("MD5").GetValue(objDocumentItem, null), true, true, objCategory, "MD5");
                        objCustomPropertyGridClass.Add(objCustomProperty);

                        objCustomProperty = new CustomProperty("SHA1", objDocumentItem.GetType().GetProperty("SHA1").GetValue(objDocumentItem, null), true, true, objCategory, "SHA1");
                        objCustomPropertyGridClass.Add(objCustomProperty);
                    }
                    catch (Exception) { }

                    // Returning from inside the try still runs the finally block before the grid
                    // reaches the caller.
                    return objCustomPropertyGridClass;
                }
                #endregion
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                objDocumentItem = null;
                p_objectToView = null;
            }
            // Reached only when metadata is null or an exception was caught, so the result is
            // either the empty details object or null.
            return objSearch;
        } 
        #endregion
    }
}

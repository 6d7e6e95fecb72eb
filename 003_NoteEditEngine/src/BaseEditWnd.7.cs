/*
 * Loads notes from an XML document into lists the caller supplies. It clears the lists, finds the
 * "objects" element (or a default-settings element) under the given XPath prefix, and passes that
 * element to an element-based overload that fills them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using BasicUtility;
using NoteEditEngine.Notes;
using NoteEditEngine.Properties;

namespace NoteEditEngine {
    public partial class BaseEditWnd : UserControl {
        public static void ParseXmlToNote(XmlDocument doc, List<CNoteObject> listNote, List<CNoteObject> listThemeBK,
                              List<CNoteObject> listMainRole, List<CNoteObject> listTopMost, string strReferencePath,
                              string strImageReferencePath, string strXPath = "", bool bInitTheme = false) {
            //解析XML文件到便签列表里面
            listNote.Clear();
            // The theme list is optional, so a null one is skipped.
            if (listThemeBK != null) {
                listThemeBK.Clear();
            }

            var ele = (XmlElement)doc.SelectSingleNode(strXPath + "objects");
            if (ele != null) {
                String verno = "1.0.0.0";
                if (ele.HasAttribute("ver")) {
                    verno = ele.GetAttribute("ver");
                }
                // A version that is not compatible returns with the lists already emptied.
                if (!m_IProject.CheckProjectCompatible(verno)) {
                    return;
                }
            }
            else {
                // Without "objects", the default-settings element is used and its version is not
                // checked.
                ele = (XmlElement)doc.SelectSingleNode(strXPath + "DefaultSetting/CNoteObjectDefault");
                if (ele == null) {
                    return;
                }
            }

            ParseXmlToNote(ele, doc, listNote, listThemeBK, listMainRole, listTopMost, strReferencePath, strImageReferencePath, strXPath, bInitTheme);
        }
    }
}

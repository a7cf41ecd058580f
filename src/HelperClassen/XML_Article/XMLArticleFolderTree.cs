/*
 * Keeps a tree of article parameters: a folder owns an ordered list of entries, and some entries
 * are nested folders or groups. Each public walk goes depth-first through that list and casts any
 * PT_FOLDER or PT_GROUP entry to this class to descend into it. A tree is built by LoadFromXML
 * from parameter-folder elements or rebuilt by CopyFrom, which makes fresh copies through the Add
 * methods. Other walks pass state to leaves, find changed, focused or geometry-relevant entries,
 * and turn values into "|Name:=Value" strings. Flat indexing uses two static counters, so
 * GetListProperty counts first and resets the position before it looks up an entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml;
using System.Xml.Linq;
using HelperClassen;

namespace HelperClassen.XML_Article
{
    /// <summary>
    /// Typ decides whether a walk descends into an entry. The casts in the walks need every
    /// PT_GROUP entry to be an XMLArticleFolderTree at runtime, or they throw.
    /// </summary>
    public class XMLArticleFolderTree : XMLArticleProperty
    {
        /// <summary>
        /// Holds the entries of this folder in display order. Every walk reads it through GetCount
        /// and GetProperty, and the delete methods use it directly.
        /// </summary>
        private XMLBasisTree m_pListe = new XMLBasisTree();
        /// <summary>
        /// Running total for GetListCount. It is static, so every tree shares it, and only a call
        /// with a null folder resets it to zero before counting.
        /// </summary>
        private static int dwGlobalCount;
        /// <summary>
        /// Running position for GetPropertyFromListPos. It is also static and shared, and
        /// GetListProperty sets it to zero before each lookup.
        /// </summary>
        private static int dwGlobalPos;

        public XMLBasisTree TreeList { get { return m_pListe; } }

        /// <summary>
        /// Every folder starts typed PT_FOLDER, which is the tag the tree walks test before
        /// descending into an entry.
        /// </summary>
        public XMLArticleFolderTree()
            : base()
        {
            Typ = PARAMETER_TYPE.PT_FOLDER;
        }

        /// <summary>
        /// Runs only when the garbage collector finalises the object, so it cannot be used to empty
        /// the list at a known time.
        /// </summary>
        ~XMLArticleFolderTree()
        {
            if (m_pListe != null)
            {
                m_pListe.AllDelete();
                m_pListe = null;
            }
        }

        /// <summary>
        /// Copies 22 shared base fields from pSource to pDest and does nothing if either is null.
        /// Typ, Changed and GlobalIgnore are not among them, so the destination keeps the type it
        /// was constructed with. The Add methods and CopyFrom use it so that new entries carry the
        /// source's name, value, flags and images.
        /// </summary>
        public void CopyBasisProperty(XMLArticleProperty pDest, XMLArticleProperty pSource)
        {
            if ((pDest != null) && (pSource != null))
            {
                pDest.Name = pSource.Name;
                pDest.MsgNum = pSource.MsgNum;
                pDest.Label = pSource.Label;
                pDest.Group = pSource.Group;
                pDest.ImosVar = pSource.ImosVar;
                pDest.Title = pSource.Title;
                pDest.Value = pSource.Value;
                pDest.Info = pSource.Info;
                pDest.InfoFix = pSource.InfoFix;
                pDest.Active = pSource.Active;
                pDest.Visible = pSource.Visible;
                pDest.Locked = pSource.Locked;
                pDest.Focused = pSource.Focused;
                pDest.Ebene = pSource.Ebene;
                pDest.Image1 = pSource.Image1;
                pDest.Image2 = pSource.Image2;
                pDest.ToolTip = pSource.ToolTip;
                pDest.Default = pSource.Default;
                pDest.NoSave = pSource.NoSave;
                pDest.Dim = pSource.Dim;
                pDest.DimAction = pSource.DimAction;
                pDest.GeoInfluencing = pSource.GeoInfluencing;
            }
        }

        /// <summary>
        /// Handles OnRangeError for number and combobox entries. It passes the message unchanged to
        /// the shared ErrorHandling instance as ET_ERROR. It also reports exceptions raised while
        /// child elements are loaded.
        /// </summary>
        private void ArticlePropertyRangeError(string strErrorMsg)
        {
            WPFFramework.HelperClassen.ErrorHandling er = WPFFramework.HelperClassen.ErrorHandling.GetErrorHandling();

            er.ErrorHandler(strErrorMsg, WPFFramework.HelperClassen.ERROR_TYPE.ET_ERROR);
        }

        /// <summary>
        /// Appends a new combobox built from pCombo, not pCombo itself, so later edits to the
        /// source do not reach this folder. Base fields come from CopyBasisProperty and the rest
        /// from the combobox's own CopyFrom. Range errors of the copy are reported through this
        /// folder. A null pCombo adds nothing.
        /// </summary>
        public void AddCombobox(XMLArticleComboboxProperty pCombo)
        {
            XMLArticleComboboxProperty pParam = null;

            if ((m_pListe != null) && (pCombo != null))
            {
                pParam = new XMLArticleComboboxProperty();

                if (pParam != null)
                {
                    CopyBasisProperty(pParam, pCombo);
                    pParam.CopyFrom(pCombo);
                    pParam.OnRangeError += new ArticlePropertyRangeErrorEvent(ArticlePropertyRangeError);
                    m_pListe.AddParam(pParam);
                }
            }
        }

        /// <summary>
        /// Appends a new number property copied from pEdit: base fields first, then the Min/Max
        /// range through SetRange, then ValueType. Range errors of the copy go to
        /// ArticlePropertyRangeError. A null pEdit adds nothing.
        /// </summary>
        public void AddNumProperty(XMLArticleNumProperty pEdit)
        {
            XMLArticleNumProperty pParam = null;

            if ((m_pListe != null) && (pEdit != null))
            {
                pParam = new XMLArticleNumProperty();

                if (pParam != null)
                {
                    CopyBasisProperty(pParam, pEdit);
                    pParam.SetRange(pEdit.Min, pEdit.Max);
                    pParam.Dim = pEdit.Dim;
                    pParam.ValueType = pEdit.ValueType;
                    pParam.OnRangeError += new ArticlePropertyRangeErrorEvent(ArticlePropertyRangeError);
                    m_pListe.AddParam(pParam);
                }
            }
        }

        /// <summary>
        /// Appends a new textblock that receives only the base fields. Unlike number and combobox
        /// entries, it gets no range-error subscription.
        /// </summary>
        public void AddTextboxProperty(XMLArticleTextblockProperty pTextbox)
        {
            XMLArticleTextblockProperty pParam = null;

            if ((m_pListe != null) && (pTextbox != null))
            {
                pParam = new XMLArticleTextblockProperty();

                if (pParam != null)
                {
                    CopyBasisProperty(pParam, pTextbox);
                    m_pListe.AddParam(pParam);
                }
            }
        }

        /// <summary>
        /// Appends a new checkbox filled only by its own CopyFrom. CopyBasisProperty is not called
        /// here, so which base fields reach the copy depends on that method.
        /// </summary>
        public void AddCheckboxProperty(XMLArticleCheckboxProperty pCheckbox)
        {
            XMLArticleCheckboxProperty pParam = null;

            if ((m_pListe != null) && (pCheckbox != null))
            {
                pParam = new XMLArticleCheckboxProperty();

                if (pParam != null)
                {
                    pParam.CopyFrom(pCheckbox);
                    m_pListe.AddParam(pParam);
                }
            }
        }

        /// <summary>
        /// Returns the direct entry at iIndex, or null when the list is missing. Nested entries are
        /// not reached through this index; GetListProperty gives flattened positions.
        /// </summary>
        public XMLArticleProperty GetProperty(int iIndex)
        {
            XMLArticleProperty pProp = null;

            if (m_pListe != null)
            {
                pProp = m_pListe.GetParam(iIndex);
            }

            return pProp;
        }

        /// <summary>
        /// Sets Active on this folder and on each direct entry. The loop does not descend, so a
        /// nested folder gets its own Active flag set while its entries keep theirs.
        /// </summary>
        public void SetActive(bool bActive)
        {
            XMLArticleProperty pliste;

            Active = bActive;

            if (m_pListe != null)
            {
                for (int i = 0; i < m_pListe.GetCount(); i++)
                {
                    pliste = GetProperty(i);

                    if (pliste != null)
                    {
                        pliste.Active = bActive;
                    }
                }
            }
        }

        /// <summary>
        /// Empties only this folder's list through the list's AllDelete. The parent that holds this
        /// folder keeps its reference to it.
        /// </summary>
        public void AllDelete()
        {
            if (m_pListe != null)
            {
                m_pListe.AllDelete();
            }
        }

        /// <summary>
        /// Counts direct entries only, and returns 0 when the list is missing.
        /// </summary>
        public int GetCount()
        {
            int iCount = 0;

            if (m_pListe != null)
            {
                iCount = m_pListe.GetCount();
            }

            return iCount;
        }

        /// <summary>
        /// Sets Focused on the leaf whose Name equals pProp.Name, compared case-insensitively, and
        /// clears Focused on every other leaf. If this folder's own name matches, only this folder
        /// is set and the method returns without touching its entries. Nested folders and groups
        /// are handled by recursion; their own flag is set only when their name matches and is
        /// never cleared here. A null pProp does nothing.
        /// </summary>
        public void SetFocused(XMLArticleProperty pProp)
        {
            XMLArticleProperty prop;

            if (pProp != null)
            {
                if (String.Compare(Name, pProp.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    Focused = true;
                    return;
                }

                if (m_pListe != null)
                {
                    for (int i = 0; i < GetCount(); i++)
                    {
                        prop = GetProperty(i);

                        if (prop != null)
                        {
                            if ((prop.Typ == PARAMETER_TYPE.PT_FOLDER) || (prop.Typ == PARAMETER_TYPE.PT_GROUP))
                            {
                                ((XMLArticleFolderTree)prop).SetFocused(pProp);
                            }
                            else
                            {
                                if (String.Compare(prop.Name, pProp.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    prop.Focused = true;
                                }
                                else
                                {
                                    prop.Focused = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first focused node in depth-first order: this folder itself if its flag is
        /// set, otherwise the first focused leaf, descending into folders and groups as they come.
        /// Example: entries A, folder F holding focused B, then focused C returns B, because the
        /// loop stops once pProp is non-null. Returns null when nothing is focused.
        /// </summary>
        public XMLArticleProperty GetFocused()
        {
            XMLArticleProperty tempProp = null;
            XMLArticleProperty pProp = null;

            if (Focused == true)
            {
                pProp = this;
                return pProp;
            }

            if (m_pListe != null)
            {
                for (int i = 0; i < GetCount(); i++)
                {
                    tempProp = GetProperty(i);

                    if (tempProp != null)
                    {
                        if ((tempProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (tempProp.Typ == PARAMETER_TYPE.PT_GROUP))
                        {
                            pProp = ((XMLArticleFolderTree)tempProp).GetFocused();
                        }
                        else if (tempProp.Focused == true)
                        {
                            pProp = tempProp;
                        }
                    }

                    if (pProp != null)
                    {
                        break;
                    }
                }
            }

            return pProp;
        }

        /// <summary>
        /// Calls the base implementation for this folder, then assigns Visible on each direct
        /// entry. The loop itself does not descend into the lists of nested folders.
        /// </summary>
        public override void SetVisible(bool bVisible)
        {
            XMLArticleProperty pProp = null;

            base.SetVisible(bVisible);

            if (m_pListe != null)
            {
                for (int i = 0; i < GetCount(); i++)
                {
                    pProp = GetProperty(i);

                    if (pProp != null)
                    {
                        pProp.Visible = bVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Adds pFolderTree itself, not a copy, so the caller's object becomes part of this tree.
        /// CopyFrom relies on this to fill a nested folder after adding it.
        /// </summary>
        public void AddArticleFolderTree(XMLArticleFolderTree pFolderTree)
        {
            if ((pFolderTree != null) && (m_pListe != null))
            {
                m_pListe.AddParam(pFolderTree);
            }
        }

        /// <summary>
        /// Returns true when this folder's own changed flag is set or a leaf below it reports
        /// Changed.
        /// </summary>
        public override bool GetChanged()
        {
            return GetChangedFolder(this);
        }

        /// <summary>
        /// Starts from this instance's m_bChanged. Only when that is false does it scan pTree's
        /// entries in order, recursing into folders and groups and reading Changed on leaves. The
        /// scan stops at the first true result. A null pTree means this folder.
        /// </summary>
        private bool GetChangedFolder(XMLArticleFolderTree pTree)
        {
            bool bChanged = false;
            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            bChanged = m_bChanged;

            if (bChanged == false)
            {
                for (int i = 0; i < pTree.GetCount(); i++)
                {
                    pProp = pTree.GetProperty(i);

                    if (pProp != null)
                    {
                        if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                        {
                            bChanged = GetChangedFolder((XMLArticleFolderTree)pProp);
                        }
                        else
                        {
                            bChanged = pProp.Changed;
                        }

                        if (bChanged == true)
                        {
                            break;
                        }
                    }
                }
            }

            return bChanged;
        }

        public XMLArticleProperty GetChangedProperty()
        {
            return GetChangedProperty(this);
        }

        /// <summary>
        /// Returns the first leaf with Changed set in depth-first order, or null if there is none.
        /// Folders and groups are searched but never returned. Example: entries A, folder F holding
        /// changed B, then changed C returns B.
        /// </summary>
        public XMLArticleProperty GetChangedProperty(XMLArticleFolderTree tree)
        {
            for (int i = 0; i < tree.GetCount(); i++)
            {
                XMLArticleProperty pProp = tree.GetProperty(i);

                if (pProp != null)
                {
                    if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                    {
                        XMLArticleProperty pResult = GetChangedProperty((XMLArticleFolderTree)pProp);
                        if (pResult != null)
                            return pResult;
                    }
                    else
                    {
                        if (pProp.Changed == true)
                            return pProp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Validates every leaf through its CheckValue, recursing into folders and groups, and
        /// returns false at the first failure without checking the rest. This object's Error is
        /// cleared on entry, including on each recursive call. The failing entry's Error, if not
        /// empty, is appended with a trailing CRLF. An empty tree returns true, and a null pTree
        /// means this folder.
        /// </summary>
        public bool CheckValue(XMLArticleFolderTree pTree)
        {
            bool bResult = true;
            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            Error = "";

            for (int i = 0; i < pTree.GetCount(); i++)
            {
                pProp = pTree.GetProperty(i);

                if (pProp != null)
                {
                    if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                    {
                        bResult = CheckValue((XMLArticleFolderTree)pProp);
                    }
                    else
                    {
                        bResult = pProp.CheckValue();
                    }

                    if (bResult == false)
                    {
                        if ((pProp.Error != null) && (pProp.Error.Length > 0))
                        {
                            Error = Error + pProp.Error + "\r\n";
                        }

                        return false;
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Stores each leaf's current Value in its LastValue across the whole subtree; folders keep
        /// their own values. A null pTree means this folder.
        /// </summary>
        public void SetLastEqualValue(XMLArticleFolderTree pTree)
        {
            if (pTree == null)
            {
                pTree = this;
            }

            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            for (int i = 0; i < pTree.GetCount(); i++)
            {
                pProp = pTree.GetProperty(i);

                if (pProp != null)
                {
                    if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                    {
                        SetLastEqualValue((XMLArticleFolderTree)pProp);
                    }
                    else
                    {
                        pProp.LastValue = pProp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the flag through the whole subtree by calling the private overload, starting at
        /// this folder.
        /// </summary>
        public override void SetLogicInProgress(bool bValue)
        {
            SetLogicInProgress(bValue, null);
        }

        /// <summary>
        /// Folders get m_bLogicInProgress written directly, so this override is not re-entered for
        /// nested folders. Leaves go through their own SetLogicInProgress.
        /// </summary>
        private void SetLogicInProgress(bool bValue, XMLArticleFolderTree pTree)
        {
            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            pTree.m_bLogicInProgress = bValue;

            for (int i = 0; i < pTree.GetCount(); i++)
            {
                pProp = pTree.GetProperty(i);

                if (pProp != null)
                {
                    if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                    {
                        SetLogicInProgress(bValue, (XMLArticleFolderTree)pProp);
                    }
                    else
                    {
                        pProp.SetLogicInProgress(bValue);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the three zone dimensions to every leaf in the subtree; folders and groups only
        /// forward them. A null pTree means this folder.
        /// </summary>
        public void SetZoneDimension(double dWidth, double dHeight, double dDepth, XMLArticleFolderTree pTree)
        {
            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            for (int i = 0; i < pTree.GetCount(); i++)
            {
                pProp = pTree.GetProperty(i);

                if (pProp != null)
                {
                    if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                    {
                        SetZoneDimension(dWidth, dHeight, dDepth, (XMLArticleFolderTree)pProp);
                    }
                    else
                    {
                        pProp.SetZoneDimension(dWidth, dHeight, dDepth);
                    }
                }
            }
        }

        /// <summary>
        /// Passes strPart to SetPartTop on every leaf in the subtree; folders and groups only
        /// forward it. A null pTree means this folder.
        /// </summary>
        public void SetPartTop(string strPart, XMLArticleFolderTree pTree)
        {
            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            for (int i = 0; i < pTree.GetCount(); i++)
            {
                pProp = pTree.GetProperty(i);

                if (pProp != null)
                {
                    if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                    {
                        SetPartTop(strPart, (XMLArticleFolderTree)pProp);
                    }
                    else
                    {
                        pProp.SetPartTop(strPart);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same walk as SetPartTop but calls SetPartBottom on each leaf.
        /// </summary>
        public void SetPartBottom(string strPart, XMLArticleFolderTree pTree)
        {
            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            for (int i = 0; i < pTree.GetCount(); i++)
            {
                pProp = pTree.GetProperty(i);

                if (pProp != null)
                {
                    if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                    {
                        SetPartBottom(strPart, (XMLArticleFolderTree)pProp);
                    }
                    else
                    {
                        pProp.SetPartBottom(strPart);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the changed state of the whole subtree through the overload, starting at this
        /// folder.
        /// </summary>
        public override void ResetChanged()
        {
            ResetChanged(null);
        }

        /// <summary>
        /// Sets Changed to false on each folder and calls ResetChanged on each leaf. A null pTree
        /// means this folder.
        /// </summary>
        public void ResetChanged(XMLArticleFolderTree pTree)
        {
            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            pTree.Changed = false;

            for (int i = 0; i < pTree.GetCount(); i++)
            {
                pProp = pTree.GetProperty(i);

                if (pProp != null)
                {
                    if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                    {
                        ResetChanged((XMLArticleFolderTree)pProp);
                    }
                    else
                    {
                        pProp.ResetChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Counts all non-null entries below the starting folder, including nested folders and
        /// groups themselves but not the starting folder. Only a null argument resets the static
        /// counter, so a call with a non-null folder adds to the previous total. Example: entries
        /// A, folder F holding B and C, then D gives 5.
        /// </summary>
        public int GetListCount(XMLArticleFolderTree pFolder)
        {
            XMLArticleProperty pProp = null;

            if (pFolder == null)
            {
                pFolder = this;
                dwGlobalCount = 0;
            }

            if (pFolder != null)
            {
                for (int i = 0; i < pFolder.GetCount(); i++)
                {
                    pProp = pFolder.GetProperty(i);

                    if (pProp != null)
                    {
                        dwGlobalCount++;

                        if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                        {
                            GetListCount((XMLArticleFolderTree)pProp);
                        }
                    }
                }
            }

            return dwGlobalCount;
        }

        /// <summary>
        /// Walks the tree in the same order GetListCount counts it and raises the static position
        /// for each entry. It returns the entry where the position first exceeds iPosIndex, so
        /// iPosIndex is zero-based, and a folder's position comes before its contents. Example:
        /// with A, F(B, C), D and the position at 0, index 2 takes A to 1 and F to 2, then descends
        /// so B reaches 3, and B is returned.
        /// </summary>
        public XMLArticleProperty GetPropertyFromListPos(XMLArticleFolderTree pTree, int iPosIndex)
        {
            XMLArticleProperty pProp = null;
            XMLArticleProperty pResult = null;

            if (pTree != null)
            {
                for (int i = 0; i < pTree.GetCount(); i++)
                {
                    pProp = pTree.GetProperty(i);

                    if (pProp != null)
                    {
                        dwGlobalPos++;
                    }

                    if (dwGlobalPos > iPosIndex)
                    {
                        pResult = pProp;

                        break;
                    }

                    if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                    {
                        pResult = GetPropertyFromListPos((XMLArticleFolderTree)pProp, iPosIndex);

                        if (pResult != null)
                        {
                            break;
                        }
                    }
                }
            }

            return pResult;
        }

        /// <summary>
        /// Returns the entry at a zero-based position in the flattened depth-first order, or null
        /// when iIndex is not below the total from GetListCount. The count runs first and rebuilds
        /// dwGlobalCount, then the position counter is reset before the walk. A negative iIndex
        /// passes the check, and the walk returns the first entry because position 1 already
        /// exceeds it.
        /// </summary>
        public XMLArticleProperty GetListProperty(int iIndex)
        {
            int count = GetListCount(null);

            XMLArticleProperty pProp = null;

            dwGlobalPos = 0;

            if (iIndex < count)
            {
                pProp = GetPropertyFromListPos(this, iIndex);
            }

            return pProp;
        }

        /// <summary>
        /// Writes strGroup into Group of pFolder and of every entry beneath it, nested folders
        /// included. A null pFolder does nothing.
        /// </summary>
        public void SetFolderGroup(XMLArticleFolderTree pFolder, string strGroup)
        {
            XMLArticleProperty pProp = null;

            if (pFolder != null)
            {
                pFolder.Group = strGroup;

                for (int i = 0; i < pFolder.GetCount(); i++)
                {
                    pProp = pFolder.GetProperty(i);

                    if (pProp != null)
                    {
                        if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                        {
                            SetFolderGroup((XMLArticleFolderTree)pProp, strGroup);
                        }
                        else
                        {
                            pProp.Group = strGroup;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends names in depth-first order: the starting folder's name first, then each leaf,
        /// with each nested folder's name before its contents. Example: root R holding A and F(B)
        /// gives R, A, F, B. Nothing is added when pListe is null, and a null pTree means this
        /// folder.
        /// </summary>
        public void GetAllNameList(XMLArticleFolderTree pTree, ref List<string> pListe)
        {
            XMLArticleProperty pProp = null;

            if (pTree == null)
                pTree = this;

            if (pTree != null && pListe != null)
            {
                pListe.Add(pTree.Name);

                for (int i = 0; i < pTree.GetCount(); i++)
                {
                    pProp = pTree.GetProperty(i);

                    if (pProp != null)
                    {
                        if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                        {
                            GetAllNameList((XMLArticleFolderTree)pProp, ref pListe);
                        }
                        else
                        {
                            pListe.Add(pProp.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each name in pListe, removes the first match DeleteParamWithName finds starting from
        /// pTree. A name that matches nothing is ignored, and a null pTree means this folder.
        /// </summary>
        public void DeleteAllParamWithName(XMLArticleFolderTree pTree, ref List<string> pListe)
        {
            if (pTree == null)
                pTree = this;

            if (pTree != null && pListe != null)
            {
                foreach (string name in pListe)
                {
                    pTree.DeleteParamWithName(null, name);
                }
            }
        }


        /// <summary>
        /// Scans entries in order, deletes the first one whose Name equals strName
        /// case-insensitively, then returns from that level. The search descends only into
        /// PT_FOLDER entries, so items inside groups are not found here. A return inside a nested
        /// call ends only that call, and the outer loop continues with the next entry. A null pTree
        /// means this folder.
        /// </summary>
        public void DeleteParamWithName(XMLArticleFolderTree pTree, string strName)
        {
            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            if ((pTree != null) && (pTree.m_pListe != null))
            {
                for (int i = 0; i < pTree.m_pListe.GetCount(); i++)
                {
                    pProp = pTree.m_pListe.GetParam(i);

                    if (pProp != null)
                    {
                        if (String.Compare(strName, pProp.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            pTree.m_pListe.DeleteProperty(i);
                            return;
                        }

                        if (pProp.Typ == PARAMETER_TYPE.PT_FOLDER)
                        {
                            DeleteParamWithName((XMLArticleFolderTree)pProp, strName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every entry whose Group matches strGroup case-insensitively; a matching folder
        /// is removed with all its contents. A folder or group that does not match is searched in
        /// turn. The list is walked from the high end down, and a null pTree means this folder.
        /// </summary>
        public void DeleteParamWithGroup(XMLArticleFolderTree pTree, string strGroup)
        {
            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            if ((pTree != null) && (pTree.m_pListe != null))
            {
                for (int i = pTree.m_pListe.GetCount(); i >= 0; i--)
                {
                    pProp = pTree.m_pListe.GetParam(i);

                    if (pProp != null)
                    {
                        if (String.Compare(strGroup, pProp.Group, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            pTree.m_pListe.DeleteProperty(i);
                        }
                        else if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                        {
                            DeleteParamWithGroup((XMLArticleFolderTree)pProp, strGroup);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when an entry below the starting folder has GeoInfluencing set; folders and
        /// groups count as entries. The starting folder's own flag is not checked. The scan runs
        /// from the last entry to the first and stops at the first hit.
        /// </summary>
        public bool ExistGeoInfluencingVariables(XMLArticleFolderTree pTree)
        {
            bool retval = false;
            XMLArticleProperty pProp = null;

            if (pTree == null)
            {
                pTree = this;
            }

            if ((pTree != null) && (pTree.m_pListe != null))
            {
                for (int i = pTree.m_pListe.GetCount(); i >= 0; i--)
                {
                    pProp = pTree.m_pListe.GetParam(i);

                    if (pProp != null)
                    {
                        if (pProp.GeoInfluencing == true)
                        {
                            retval = true;
                            break;
                        }
                        else if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                        {
                            retval = ExistGeoInfluencingVariables((XMLArticleFolderTree)pProp);
                            if (retval == true)
                                break;
                        }
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Adds a Name-to-Value pair for every GeoInfluencing entry under pTree whose name is not
        /// yet a key, so the first entry seen wins on duplicates. Each level is read from its last
        /// entry to its first, and a folder is both checked for its own flag and searched. Example:
        /// two entries named W with 600 then 800 in one list leave W=800, because the later one is
        /// visited first. The dictionary is filled in place and never cleared.
        /// </summary>
        public void GetGeoInfluencingVariables(XMLArticleFolderTree pTree, Dictionary<string, string> pListe)
        {
            XMLArticleProperty pProp = null;
            string propName;
            string propValue;

            if (pTree == null)
            {
                pTree = this;
            }

            if ((pTree != null) && (pTree.m_pListe != null))
            {
                for (int i = pTree.m_pListe.GetCount(); i >= 0; i--)
                {
                    pProp = pTree.m_pListe.GetParam(i);

                    if (pProp != null)
                    {
                        if ((pProp.GeoInfluencing == true) && (pListe.TryGetValue(propName = pProp.Name, out propValue) == false))
                        {
                            pListe.Add(pProp.Name, pProp.Value);
                        }

                        if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                        {
                            GetGeoInfluencingVariables((XMLArticleFolderTree)pProp, pListe);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as SetFolderGroup on this folder: strGroup is written to this folder and
        /// everything beneath it.
        /// </summary>
        public void SetGroupGlobal(string strGroup)
        {
            SetFolderGroup(this, strGroup);
        }

        /// <summary>
        /// Turns the values under pProp into a string of "|Name:=Value" pieces in depth-first
        /// order. Only number, combobox and checkbox leaves contribute; textblocks and folders add
        /// nothing, and an empty folder or null pProp gives "". Example: number W=600 followed by
        /// checkbox C=1 gives "|W:=600|C:=1". Unlike GetVersoString, it ignores Active, NoSave and
        /// ImosVar.
        /// </summary>
        public string GetXMLParamString(XMLArticleProperty pProp)
        {
            string pRet = "";
            string strTemp = "";
            string strValue = "";

            if (pProp != null)
            {
                if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                {
                    XMLArticleProperty localProp = null;

                    for (int i = 0; i < ((XMLArticleFolderTree)pProp).GetCount(); i++)
                    {
                        localProp = ((XMLArticleFolderTree)pProp).GetProperty(i);

                        if (localProp != null)
                        {
                            pRet = String.Format("{0}", GetXMLParamString(localProp));
                            strTemp = strTemp + pRet;
                        }
                    }
                }
                else
                {
                    strValue = pProp.Value;

                    if (String.Compare(strValue, "$" + XMLConstant.IMOS_XML_ZONE_TOP_PART) == 0)
                    {
                        strValue = pProp.Value;
                    }

                    if (String.Compare(strValue, "$" + XMLConstant.IMOS_XML_ZONE_BOTTOM_PART) == 0)
                    {
                        strValue = pProp.Value;
                    }

                    switch (pProp.Typ)
                    {
                        case PARAMETER_TYPE.PT_NUM_PARAMETER:
                            pRet = String.Format("|{0}:={1}", pProp.Name, strValue);
                            strTemp = strTemp + pRet;
                            break;
                        case PARAMETER_TYPE.PT_COMBOBOX:
                            pRet = String.Format("|{0}:={1}", pProp.Name, strValue);
                            strTemp = strTemp + pRet;
                            break;
                        case PARAMETER_TYPE.PT_CHECKBOX_PARAMETER:
                            pRet = String.Format("|{0}:={1}", pProp.Name, strValue);
                            strTemp = strTemp + pRet;
                            break;
                        default:
                            break;
                    }
                }
            }

            return strTemp;
        }

        /// <summary>
        /// Copies values by name from another tree pFolder into this one. For each folder in
        /// pFolder, the node FindProperty finds here by that name gets the folder's Value as its
        /// Default. For each leaf, the first match here takes the leaf's Value unless it has
        /// GlobalIgnore set. Lookups always start at this root, so with duplicate names only the
        /// first depth-first match is updated. Names with no match are skipped.
        /// </summary>
        public void ApplyProperty(XMLArticleFolderTree pFolder)
        {
            XMLArticleProperty pProp = null;
            XMLArticleProperty pSearch = null;

            if (pFolder != null)
            {
                pSearch = this.FindProperty(pFolder.Name, null);
                if (pSearch != null)
                {
                    pSearch.Default = pFolder.Value;
                }

                for (int i = 0; i < pFolder.GetCount(); i++)
                {
                    pProp = pFolder.GetProperty(i);

                    if (pProp != null)
                    {
                        if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                        {
                            ApplyProperty((XMLArticleFolderTree)pProp);
                        }
                        else
                        {
                            pSearch = this.FindProperty(pProp.Name, null);
                            if ((pSearch != null) && (pSearch.GlobalIgnore == false))
                            {
                                pSearch.Value = pProp.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds "|Name:=Value" pieces for number, combobox and checkbox leaves, like
        /// GetXMLParamString, with three differences. Inactive leaves are left out. With
        /// bMitVariablen false, a leaf with a non-empty ImosVar is left out. A NoSave leaf writes
        /// its Default instead of its Value. Example: an active W=600 with NoSave and Default 500
        /// gives "|W:=500". Folders are walked whatever their own Active flag.
        /// </summary>
        public string GetVersoString(XMLArticleProperty pProp, bool bMitVariablen)
        {
            string pRet = "";
            string strTemp = "";
            string strValue = "";

            if (pProp != null)
            {
                if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                {
                    XMLArticleProperty localProp = null;

                    for (int i = 0; i < ((XMLArticleFolderTree)pProp).GetCount(); i++)
                    {
                        localProp = ((XMLArticleFolderTree)pProp).GetProperty(i);

                        if (localProp != null)
                        {
                            pRet = String.Format("{0}", GetVersoString(localProp, bMitVariablen));
                            strTemp = strTemp + pRet;
                        }
                    }
                }
                else
                {
                    // This empty branch drops leaves that carry a variable link when bMitVariablen
                    // is false, so the else-if never writes them.
                    if ((bMitVariablen == false) && (pProp.ImosVar != null) && (pProp.ImosVar.Length > 0))
                    {
                    }
                    else if (pProp.Active == true)
                    {
                        switch (pProp.Typ)
                        {
                            case PARAMETER_TYPE.PT_NUM_PARAMETER:
                                strValue = pProp.Value;
                                pRet = String.Format("|{0}:={1}", pProp.Name, pProp.NoSave ? pProp.Default : strValue);
                                strTemp = strTemp + pRet;
                                break;
                            case PARAMETER_TYPE.PT_COMBOBOX:
                                strValue = pProp.Value;
                                pRet = String.Format("|{0}:={1}", pProp.Name, pProp.NoSave ? pProp.Default : strValue);
                                strTemp = strTemp + pRet;
                                break;
                            case PARAMETER_TYPE.PT_CHECKBOX_PARAMETER:
                                strValue = pProp.Value;
                                pRet = String.Format("|{0}:={1}", pProp.Name, pProp.NoSave ? pProp.Default : strValue);
                                strTemp = strTemp + pRet;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            return strTemp;
        }

        /// <summary>
        /// Writes only the opening parameter-folder element: the indent, then the element with the
        /// attributes from base.GetXMLTag, ended by "\n". The entries and the closing tag are not
        /// written here.
        /// </summary>
        public override string GetXMLTag(string strEinrueckung)
        {
            return String.Format("{0}<{1} {2} >\n", strEinrueckung, XMLConstant.XML_PARAFOLDER, base.GetXMLTag(strEinrueckung));
        }

        /// <summary>
        /// Collects one line for each active leaf that has Info or InfoFix text: the indent, then
        /// InfoFix, then Info, ending in CRLF. Nested folders use the same indent and are walked
        /// whatever their own Active flag. Empty folders, inactive leaves and a null pProp give "".
        /// </summary>
        public string GetInfo(XMLArticleProperty pProp, string strEinruekung)
        {
            string pRet = "";
            string strTemp = "";

            if (pProp != null)
            {
                if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                {
                    XMLArticleProperty localProp = null;

                    for (int i = 0; i < ((XMLArticleFolderTree)pProp).GetCount(); i++)
                    {
                        localProp = ((XMLArticleFolderTree)pProp).GetProperty(i);

                        if (localProp != null)
                        {
                            pRet = String.Format("{0}", GetInfo(localProp, strEinruekung));
                            strTemp = strTemp + pRet;
                        }
                    }
                }
                else if (pProp.Active == true)
                {
                    if (((pProp.Info != null) && (pProp.Info.Length > 0)) || ((pProp.InfoFix != null) && (pProp.InfoFix.Length > 0)))
                    {
                        pRet = String.Format("{0}{1}{2}\r\n", strEinruekung, pProp.InfoFix, pProp.Info);
                        strTemp = strTemp + pRet;
                    }
                }
            }

            return strTemp;
        }

        /// <summary>
        /// Replaces this folder's entries with fresh copies of pOrigTree's entries. With a null or
        /// empty strGroup every top-level entry is copied; otherwise only those whose Group matches
        /// case-insensitively. A copied folder or group always brings all its contents, since the
        /// recursion passes "". Leaves go through the Add methods, so their range-error wiring
        /// matches directly added entries. Entry types other than the six handled are not copied.
        /// </summary>
        public void CopyFrom(XMLArticleFolderTree pOrigTree, string strGroup)
        {
            XMLArticleProperty pOrigProp = null;
            XMLArticleFolderTree pFolderTree = null;
            XMLArticleGroup pArticleGroup = null;

            if (pOrigTree != null)
            {
                // The clear comes first so copying into a folder that already has entries does not
                // append to them. It happens only when pOrigTree is non-null.
                AllDelete();

                for (int i = 0; i < pOrigTree.GetCount(); i++)
                {
                    pOrigProp = pOrigTree.GetProperty(i);

                    if (pOrigProp != null)
                    {
                        if ((strGroup == null)
                            || ((strGroup != null) && (strGroup.Length == 0))
                            || ((strGroup != null) && (String.Compare(strGroup, pOrigProp.Group, StringComparison.InvariantCultureIgnoreCase) == 0)))
                        {
                            switch (pOrigProp.Typ)
                            {
                                case PARAMETER_TYPE.PT_FOLDER:
                                    pFolderTree = new XMLArticleFolderTree();
                                    if (pFolderTree != null)
                                    {
                                        CopyBasisProperty(pFolderTree, pOrigProp);
                                        // The new folder is attached before it is filled, so its
                                        // position in the list is fixed now and its contents are
                                        // copied into that same object.
                                        AddArticleFolderTree(pFolderTree);
                                        pFolderTree.CopyFrom((XMLArticleFolderTree)pOrigProp, "");
                                    }
                                    break;
                                case PARAMETER_TYPE.PT_NUM_PARAMETER:
                                    AddNumProperty((XMLArticleNumProperty)pOrigProp);
                                    break;
                                case PARAMETER_TYPE.PT_COMBOBOX:
                                    AddCombobox((XMLArticleComboboxProperty)pOrigProp);
                                    break;
                                case PARAMETER_TYPE.PT_CHECKBOX_PARAMETER:
                                    AddCheckboxProperty((XMLArticleCheckboxProperty)pOrigProp);
                                    break;
                                case PARAMETER_TYPE.PT_TEXTBLOCK:
                                    AddTextboxProperty((XMLArticleTextblockProperty)pOrigProp);
                                    break;
                                case PARAMETER_TYPE.PT_GROUP:
                                    // A group is rebuilt as an XMLArticleGroup with the source's
                                    // base fields and ValueType. It copies its own contents
                                    // through its CopyFrom before it is appended.
                                    pArticleGroup = new XMLArticleGroup();
                                    CopyBasisProperty(pArticleGroup, pOrigProp);
                                    pArticleGroup.ValueType = ((XMLArticleGroup)pOrigProp).ValueType;
                                    pArticleGroup.CopyFrom((XMLArticleGroup)pOrigProp, "");
                                    m_pListe.AddParam(pArticleGroup);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first node whose Name equals strName case-insensitively; a node with an empty
        /// Name is compared by Label. The starting folder is checked first, then entries in
        /// depth-first order, and nested folders and groups are checked when the recursion reaches
        /// them. Returns null when nothing matches. Example: an entry named "W" is found for "w"
        /// before any later entry labelled "w".
        /// </summary>
        public XMLArticleProperty FindProperty(string strName, XMLArticleFolderTree pFolder = null)
        {
            XMLArticleProperty pProp;
            XMLArticleProperty pResult = null;

            if (pFolder == null)
            {
                pFolder = this;
            }

            if (pFolder != null)
            {
                if (!string.IsNullOrEmpty(pFolder.Name))
                {
                    if (String.Compare(pFolder.Name, strName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        return pFolder;
                    }
                }
                else
                {
                    if (String.Compare(pFolder.Label, strName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        return pFolder;
                    }
                }

                for (int i = 0; i < pFolder.GetCount(); i++)
                {
                    pProp = pFolder.GetProperty(i);

                    if (pProp != null)
                    {
                        if ((pProp.Typ == PARAMETER_TYPE.PT_FOLDER) || (pProp.Typ == PARAMETER_TYPE.PT_GROUP))
                        {
                            pResult = FindProperty(strName, (XMLArticleFolderTree)pProp);
                            if (pResult != null)
                            {
                                return pResult;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(pProp.Name))
                            {
                                if (String.Compare(pProp.Name, strName, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    return pProp;
                                }
                            }
                            else
                            {
                                if (String.Compare(pProp.Label, strName, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    return pProp;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first direct entry typed PT_FOLDER, or null. Groups do not count, and nested
        /// levels are not searched.
        /// </summary>
        public XMLArticleFolderTree GetFirstFolder()
        {
            XMLArticleFolderTree pFolderTree = null;
            XMLArticleProperty pProp = null;

            for (int i = 0; i < GetCount(); i++)
            {
                pProp = GetProperty(i);

                if (pProp != null)
                {
                    if (pProp.Typ == PARAMETER_TYPE.PT_FOLDER)
                    {
                        pFolderTree = (XMLArticleFolderTree)pProp;
                        break;
                    }
                }
            }

            return pFolderTree;
        }

        /// <summary>
        /// Loads a parameter folder from an XML element. Base fields come from base.LoadFromXML,
        /// then one entry is made for each child element whose local name matches one of six known
        /// names, compared case-insensitively. Each match creates the matching type, loads it from
        /// the child and appends it; a nested folder element loads its own children the same way.
        /// Unknown elements and non-element nodes such as text or comments are skipped. Existing
        /// entries are kept, so loading twice appends.
        /// </summary>
        public override void LoadFromXML(XNode xmlNode)
        {
            if (xmlNode != null)
            {
                base.LoadFromXML(xmlNode);

                if (xmlNode.NodeType == XmlNodeType.Element)
                {
                    XMLArticleProperty pParam;
                    IEnumerable<XNode> pNodeEnum = ((XElement)xmlNode).Nodes();

                    if (pNodeEnum.HasNodeChilds() == true)
                    {
                        // A child that throws while loading is skipped and its error is reported.
                        // The children before and after it are still read into the list.
                        try
                        {
                            // An exception thrown outside a single child's handling ends the loop
                            // without a report, and entries appended up to then stay in the list.
                            foreach (XNode pNode in pNodeEnum)
                            {
                                try
                                {
                                if (pNode.NodeType == XmlNodeType.Element)
                                {
                                    pParam = null;

                                    if (String.Compare(((XElement)pNode).Name.LocalName, XMLConstant.XML_EDITBOX, StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        // Editbox elements become number properties. Like
                                        // comboboxes, they are subscribed to the range-error
                                        // handler before LoadFromXML runs, so the handler is in
                                        // place while their values are read.
                                        pParam = new XMLArticleNumProperty();
                                        ((XMLArticleNumProperty)pParam).OnRangeError += new ArticlePropertyRangeErrorEvent(ArticlePropertyRangeError);
                                        pParam.LoadFromXML(pNode);
                                    }

                                    if (String.Compare(((XElement)pNode).Name.LocalName, XMLConstant.XML_COMBOBOX, StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        pParam = new XMLArticleComboboxProperty();
                                        ((XMLArticleComboboxProperty)pParam).OnRangeError += new ArticlePropertyRangeErrorEvent(ArticlePropertyRangeError);
                                        pParam.LoadFromXML(pNode);
                                    }

                                    if (String.Compare(((XElement)pNode).Name.LocalName, XMLConstant.XML_CHECKBOX, StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        pParam = new XMLArticleCheckboxProperty();
                                        pParam.LoadFromXML(pNode);
                                    }

                                    if (String.Compare(((XElement)pNode).Name.LocalName, XMLConstant.XML_TEXTBOX, StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        pParam = new XMLArticleTextblockProperty();
                                        pParam.LoadFromXML(pNode);
                                    }

                                    if (String.Compare(((XElement)pNode).Name.LocalName, XMLConstant.XML_GROUP, StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        pParam = new XMLArticleGroup();
                                        pParam.LoadFromXML(pNode);
                                    }

                                    if (String.Compare(((XElement)pNode).Name.LocalName, XMLConstant.XML_PARAFOLDER, StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        pParam = new XMLArticleFolderTree();
                                        pParam.LoadFromXML(pNode);
                                    }

                                    // pParam is reset for each element, so a child whose name
                                    // matches none of the six stays null and nothing is appended
                                    // for it.
                                    if (pParam != null)
                                    {
                                        m_pListe.AddParam(pParam);
                                    }
                                }
                                }
                                catch (Exception ex)
                                {
                                    ArticlePropertyRangeError(ex.Message);
                                }
                            }
                        }

                        catch
                        {
                        }
                    }
                }
            }
        }
    }
}

using System;

//Frameworks
using com.quavanex.catjdialog;

//CATJSystem
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNUIPsn.helper
{
    public class PSNViewerCtxtMenuHelper
    {
        /**
    * Traduct the CATObject Hierarchy infos into an Xml fragment used by the applet to render a popup menu.
    * The format of the returned Xml Fragment is as follows:
    * <Menu ID="1" Label="Label Menu"> // The ID and Label attributes are optional
    *                                  // The ID attribute is optional if this Menu is the root menu.
    *                                  // The Label attribute is optional even if the object to get the label for
    *                                  // is not the root menu
    *
    *                                  // There are two subnode types
    *
    *         <Item ID="2.1" Label="Print"/>  // Render a menu Item
    *
    *         <Separator b="b"/>      // Render a separator
    *
    *         <Menu ID="3" Label="Submenu/>
    *
    * </Menu>
    *
    * If the object is not found or if it contains no data to build the xml fragment return null
    *
    *@param menu the graph top menu to render
    *@param menuId the menu branch ID
    *@return An Xml document
    */
        public static CATXMLNode renderMenu(CATMenuModel menu, string menuID, Object ctx)
        {
            //Menu
            CATXMLNode xmlMenu = new CATXMLNode("Menu");
            //Disable Command support
            bool isMenuModelDisabledEx = menu is CATMenuModelDisabledEx;

            //Root node
            if (null != menuID)
            {
                // ID and Label are set only for a submenu branch; the root call with a null menuID
                // produces a bare Menu node.
                xmlMenu.setAttr("ID", menuID);
                xmlMenu.setAttr("Label", menu.getItemLabel(menuID, ctx));

                // Img is written only when an icon exists; a missing attribute means the entry has
                // no icon.
                string icon = menu.getItemIcon(menuID, ctx);
                if (null != icon)
                    xmlMenu.setAttr("Img", icon);
            }

            //Children
            java.util.Enumeration items = menu.getItems(menuID, ctx);
            // A branch with no items renders as null rather than as an empty Menu node, so empty
            // submenus are left out of the parent.
            if (null == items || false == items.hasMoreElements())
                return null;

            while (items.hasMoreElements())
            {
                string itemId = (string)items.nextElement();
                // This reserved item ID marks a separator, so it is never passed to isSubMenu or
                // used to look up a label or icon.
                if (String.Equals(itemId, "$$$separator$$$"))
                {
                    CATXMLNode xmlSeparator = new CATXMLNode("Separator");
                    xmlSeparator.setAttr("b", "b");
                    xmlMenu.addNode(xmlSeparator);
                }
                else if (menu.isSubMenu(itemId, ctx))
                {
                    // Recursing with the item's ID makes that item the branch, so the nested Menu
                    // node gets its own ID, Label and icon.
                    CATXMLNode xmlSubMenu = renderMenu(menu, itemId, ctx);
                    if (null != xmlSubMenu)
                        xmlMenu.addNode(xmlSubMenu);
                }
                else
                {
                    CATXMLNode xmlItem = new CATXMLNode("Item");
                    xmlItem.setAttr("ID", itemId);
                    xmlItem.setAttr("Label", menu.getItemLabel(itemId, ctx));

                    string icon = menu.getItemIcon(itemId, ctx);
                    if (null != icon)
                        xmlItem.setAttr("Img", icon);

                    // Check appears only on checkbox items, as "true" or "false"; other items have
                    // no Check attribute.
                    if (menu.isCheckBox(itemId, ctx))
                        xmlItem.setAttr("Check", menu.isChecked(itemId, ctx) ? "true" : "false");

                    //The CATViewer IR support graph rendering with command disabled CATMenuModelDisabledEx implement this functionality.
                    if (isMenuModelDisabledEx && ((CATMenuModelDisabledEx)menu).isDisabled(itemId, ctx))
                        xmlItem.setAttr("IsDisabled", "true");

                    // Entries are appended in the order getItems returns them, and that order is
                    // the menu order.
                    xmlMenu.addNode(xmlItem);
                }
            }

            return xmlMenu;
        } // renderMenu

    } // class
} // package

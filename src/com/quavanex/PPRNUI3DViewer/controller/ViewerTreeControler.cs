/*
 * Session listener that prints the closing session's user ID, and holds a public tree reference.
 */
using com.quavanex.catjsystem;
using System;

namespace com.quavanex.PPRNUI3DViewer.controller {

 public class ViewerTreeControler: CATISessionListener {
   public virtual void close(CATSession iSession){
      System.Console.Out.WriteLine("Session over :" + iSession.getUserID());
   }

public com.quavanex.catjdialog.CATTree _tree;
 }
}

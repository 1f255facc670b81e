// Processes (P1-P4: 001 with the process-engine stand-in) and business objects (B1-B5: 009), run as the portal runs them.
using System;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRProcess;
using com.quavanex.PPRProcess.interfaces;
using com.quavanex.PPRProcess.service;
using com.quavanex.PPRProcess.utils;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.filter;
using com.quavanex.defaultkit.BOEngineImpl;
using com.quavanex.defaultkit.BOEngineImpl.type;
using com.quavanex.defaultkit.BOEngineImpl.util;
using Xunit;

/// <summary>
/// The static session and document manager are set by Install, and Fire, Find and StepListener all
/// read them, so each P test calls Install first, while the B tests build their objects directly
/// and need no install.
/// </summary>
public class ProcessTests
{
    /// <summary>
    /// The sum output is arithmetic, but the quoted label output joins text, so inputs a=2 and
    /// b=3.5 give sum "5.5" and label "2+3.5".
    /// </summary>
    const string Sum = "<Process><Input name='a'/><Input name='b'/><Output name='sum' value='${a} + ${b}'/><Output name='label' value=\"'${a}+${b}'\"/></Process>";
    /// <summary>
    /// Each Step becomes one wizard page, and qty starts at 1. The pipe-separated values of unit
    /// become combo box choices. The total is qty times price: 4 and 2.5 give "10.0", and 3 and 2
    /// give "6".
    /// </summary>
    const string Order = "<Process><Input name='part'/>"
        + "<Step name='Quantity'><Field name='qty' label='Quantity' value='1'/><Field name='unit' values='pcs|box'/></Step>"
        + "<Step name='Price'><Field name='price'/></Step>"
        + "<Output name='part' value=\"'${part}'\"/><Output name='total' value='${qty} * ${price}'/></Process>";
    /// <summary>
    /// The tag is left open so that Page can append the attributes and the closing "/&gt;". P3
    /// swaps the name 'process' for 'caller' in this same text.
    /// </summary>
    const string Widget = "<Widget Class='com.quavanex.PPRProcess.RunPPRProcessControler' Name='process' ";

    /// <summary>
    /// Both fields are overwritten by every Install call, so they always refer to the most recently
    /// installed folder.
    /// </summary>
    static CATSession session;
    static CATDocumentManager dm;

    // A new install folder with the shipped resources, these process files (resources/<id>) and pages (resources/pages/<name>.xml).
    static void Install(params string[] files)
    {
        // A new session for each Install keeps one test's pages, errors and hookups out of the
        // next.
        session = CommonHost.NewSession(true);
        string res = Path.Combine(CommonHost.Install(session), "resources");
        // The pages folder is created even when no page is given, so writing a "pages/..." entry
        // never lacks its folder.
        Directory.CreateDirectory(Path.Combine(res, "pages"));
        // The files come as name/content pairs, and an odd count throws at files[i + 1]. A name
        // starting with "pages/" gains ".xml", so "pages/Order" is written to
        // resources/pages/Order.xml, while "Demo.Sum" is written unchanged.
        for (int i = 0; i < files.Length; i += 2)
            File.WriteAllText(Path.Combine(res, files[i].StartsWith("pages/") ? files[i] + ".xml" : files[i]), files[i + 1]);
        // The command window is opened after the files exist, and its root is where Fire and Find
        // start.
        dm = CATSessionManager.getSessionManager(session).openCommandWindow("main");
    }

    /// <summary>
    /// For example, Page("ProcessID='Demo.Nope'") gives a Page holding one process widget named
    /// 'process' with that attribute.
    /// </summary>
    static string Page(string attributes) { return "<Page>" + Widget + attributes + "/></Page>"; }
    /// <summary>
    /// Events are strings such as "type:qty=4", "select:unit=box" or "press:Next", and they are
    /// fired in the order given.
    /// </summary>
    static void Fire(params string[] events) { foreach (string e in events) CATUserEvent.fire(dm.getRoot(), e); }
    /// <summary>
    /// Find returns null for a control that is not shown, which the tests use to tell which step
    /// and buttons are on screen.
    /// </summary>
    static CATDialog Find(string name) { return CATUserEvent.find(dm.getRoot(), name); }

    /// <summary>
    /// The arguments alternate between key and value, so Table("a", "2", "b", "3.5") maps a to "2"
    /// and b to "3.5".
    /// </summary>
    static java.util.Hashtable Table(params string[] kv)
    {
        java.util.Hashtable t = new java.util.Hashtable();
        for (int i = 0; i < kv.Length; i += 2) t.put(kv[i], kv[i + 1]);
        return t;
    }

    // Hears the process step notifications through the session's hookup.
    class StepListener
    {
        public PPRProcessStepNotification heard;
        /// <summary>
        /// The callback method is named by the string "step", so renaming step breaks delivery.
        /// </summary>
        public StepListener(string key) { CATHookup.getHookup(session).addCallback(new PPRProcessStepNotification(key), this, "step", null); }
        public void step(CATDialog source, CATNotification n, object data) { heard = (PPRProcessStepNotification)n; }
    }

    [Fact]
    public void P1_EngineComputesTheOutputsFromTheInputs()
    {
        Install("Demo.Sum", Sum);
        java.util.Hashtable outputs = new java.util.Hashtable();
        // run fills the outputs table passed in, taking the inputs as strings: 2 + 3.5 gives
        // "5.5".
        new RunPPRProcessEngine("Demo.Sum").run(Table("a", "2", "b", "3.5"), outputs);
        Assert.Equal("5.5", outputs.get("sum"));
        Assert.Equal("2+3.5", outputs.get("label"));
    }

    [Fact]
    public void P1_AProcessThatDoesNotFinishGivesProcessError()
    {
        Install("Demo.Sum", Sum);
        // Input b is missing, so the process cannot finish. The error carries the id after the dot
        // of "Demo.Sum" as parameter 1.
        CATPPRCtrlError e = Assert.Throws<CATPPRCtrlError>(() => new RunPPRProcessEngine("Demo.Sum").run(Table("a", "1"), new java.util.Hashtable()));
        Assert.Equal("process_error", e.getMsgId());
        Assert.Equal("Sum", e.getParameter(1));
    }

    [Fact]
    public void P2_WizardGoesThroughItsStepsAndOpensTheNextPageWithTheOutputs()
    {
        // The page's ${part} is filled from the stack parameters, and NextPage names the page that
        // shows ${total} once the wizard ends.
        Install("Demo.Order", Order, "pages/Order", Page("ProcessID='Demo.Order' Parameters='part=${part}' BackButton='true' NextPage='Ordered'"),
            "pages/Ordered", "<Page><Widget Class='com.quavanex.catjdialog.CATTextField' Name='total' Text='${total}'/></Page>");
        dm.stack("Order", "part=Bolt");
        RunPPRProcessControler process = (RunPPRProcessControler)Find("process");
        // The first step shows qty at its default of 1. Previous is absent there even though
        // BackButton is true.
        Assert.Equal("1", ((CATTextField)Find("qty")).getText());
        Assert.Null(Find("Previous"));
        Fire("type:qty=4", "select:unit=box", "press:Next");
        // After Next, the Price step replaces the Quantity fields, and BackButton makes Previous
        // appear.
        Assert.Null(Find("qty"));
        Assert.NotNull(Find("Previous"));
        Fire("press:Previous");
        // Going back restores the typed qty and the chosen unit rather than the defaults.
        Assert.Equal("4", ((CATTextField)Find("qty")).getText());
        Assert.Equal("box", ((CATComboBox)Find("unit")).getSelection());
        // The final Next finishes the process, and 4 times 2.5 gives "10.0".
        Fire("press:Next", "type:price=2.5", "press:Next");
        Assert.Equal("10.0", process.getOutputs().get("total"));
        Assert.Equal("Bolt", process.getOutputs().get("part"));
        Assert.Equal("Ordered", dm.getCurrentPage().getName());
        Assert.Equal("10.0", ((CATTextField)Find("total")).getText());
        // Only one page remains, so Ordered replaced the wizard page instead of stacking on top of
        // it.
        Assert.Single(dm.getPages());
    }

    [Fact]
    public void P2_CancelFinishesWithWhatIsKnownClosesThePageAndNotifies()
    {
        Install("Demo.Order", Order, "pages/Order", Page("ProcessID='Demo.Order' Parameters='part=${part}'"));
        StepListener listener = new StepListener("Demo.Order");
        dm.stack("Order", "part=Nut");
        RunPPRProcessControler process = (RunPPRProcessControler)Find("process");
        // Cancel on the first step still finishes: part comes from the inputs, total is null
        // because price was never entered, and the page is closed.
        Fire("type:qty=3", "press:Cancel");
        Assert.Same(process, listener.heard.getSource());
        // A null exception in the notification marks an end that is not an error.
        Assert.Null(listener.heard.getException());
        Assert.Equal("Nut", process.getOutputs().get("part"));
        Assert.Null(process.getOutputs().get("total"));
        Assert.Null(dm.getCurrentPage());
    }

    [Fact]
    public void P2_AnUnknownProcessIsNotifiedAsAnErrorAndShownWhenAsked()
    {
        // Both pages name a process that has no resource, and Quiet turns the error display off.
        Install("pages/Bad", Page("ProcessID='Demo.Nope'"), "pages/Quiet", Page("ProcessID='Demo.Nope' DisplayError='false'"));
        StepListener listener = new StepListener("Demo.Nope");
        dm.stack("Bad", null);
        Assert.Equal("process_error", listener.heard.getException().getMsgId());
        Assert.Equal("Nope", listener.heard.getException().getParameter(1));
        // The failing page shows one error and does not remain open.
        Assert.Single(dm.getErrors());
        Assert.Null(dm.getCurrentPage());
        // Clearing heard ensures that the next check sees only the notification from Quiet.
        listener.heard = null;
        dm.stack("Quiet", null);
        Assert.NotNull(listener.heard.getException());
        // Quiet still notifies with an exception but adds no error, so the count stays at one.
        Assert.Single(dm.getErrors());
    }

    [Fact]
    public void P2_AClosingStepOffersNoNextAndALazyProcessWaitsForStart()
    {
        // The Done step has no fields and is the last step. The output y doubles x.
        string closing = "<Process><Step name='Ask'><Field name='x'/></Step><Step name='Done'/><Output name='y' value='${x} * 2'/></Process>";
        Install("Demo.Close", closing, "pages/Close", Page("ProcessID='Demo.Close' BackButton='true'"), "pages/Lazy", Page("ProcessID='Demo.Close' LazyInit='true'"));
        // With LazyInit, the page opens without the first step until start is called.
        dm.stack("Lazy", null);
        RunPPRProcessControler lazy = (RunPPRProcessControler)Find("process");
        Assert.Null(Find("x"));
        lazy.start(lazy);
        Assert.NotNull(Find("x"));
        // The lazy page is unstacked first, so that Find reaches the Close page's widget.
        dm.unstack();
        dm.stack("Close", null);
        RunPPRProcessControler process = (RunPPRProcessControler)Find("process");
        Fire("type:x=21", "press:Next");
        // On the last step Next is gone, while BackButton keeps Previous.
        Assert.Null(Find("Next"));
        Assert.NotNull(Find("Previous"));
        Fire("press:Cancel");
        // Cancel on the last step still computes the outputs: 21 times 2 gives "42", without the
        // ".0" that 2.5 produced in P2.
        Assert.Equal("42", process.getOutputs().get("y"));
    }

    /// <summary>
    /// The recorder holds the type and outputs of the latest endProcess call only.
    /// </summary>
    class EndRecorder : ProcessCallBackIF
    {
        public int type;
        public java.util.Hashtable outputs;
        public void endProcess(int iEndType, java.util.Hashtable iOutputs) { type = iEndType; outputs = iOutputs; }
    }

    [Fact]
    public void P3_RunProcessServiceEndsWithTheOutputsAndGoesBackToTheCaller()
    {
        // The wizard page is named after the process id, which the service opens (checked below).
        // The caller widget is lazy, so its own process never starts.
        Install("Demo.Order", Order, "pages/Demo.Order", Page("ProcessID='Demo.Order'"), "pages/Caller", "<Page>" + Widget.Replace("'process'", "'caller'") + "LazyInit='true'/></Page>");
        dm.stack("Caller", null);
        EndRecorder end = new EndRecorder();
        // The inputs reach the process through the table, not through page parameters.
        new RunProcessService().runProcess(Find("caller"), "Demo.Order", Table("part", "Nut"), end);
        Assert.Equal("Demo.Order", dm.getCurrentPage().getName());
        // Here 3 times 2 gives "6".
        Fire("type:qty=3", "press:Next", "type:price=2", "press:Next");
        Assert.Equal(ProcessCallBackIF.END_OK, end.type);
        Assert.Equal("6", end.outputs.get("total"));
        Assert.Equal("Nut", end.outputs.get("part"));
        Assert.Equal("Caller", dm.getCurrentPage().getName());
        Assert.True(dm.getCurrentPage().getVisibility());
        // Once the process ends, the caller page is current and visible again, and the session no
        // longer holds the inputs property.
        Assert.Null(session.getProperty("InitProcessInputs"));
    }

    [Fact]
    public void P3_AFailedOrForeignEndIsReportedAsKOOrCancel()
    {
        // With DisplayError off, the failure reaches the callback only as END_KO.
        Install("pages/Demo.Nope", Page("ProcessID='Demo.Nope' DisplayError='false'"));
        EndRecorder end = new EndRecorder();
        new RunProcessService().runProcess(dm.getRoot(), "Demo.Nope", null, end);
        Assert.Equal(ProcessCallBackIF.END_KO, end.type);
        new RunProcessService().runProcess(dm.getRoot(), "Demo.Other", null, end);
        // No page exists for Demo.Other. A notification sent from outside with that key and no
        // exception ends the run as END_CANCEL.
        CATHookup.getHookup(session).sendNotification(new PPRProcessStepNotification("Demo.Other"));
        Assert.Equal(ProcessCallBackIF.END_CANCEL, end.type);
    }

    [Fact]
    public void P4_StreamAccessReadsAnInstalledResourceElseNull()
    {
        Install("Demo.Sum", Sum);
        // The id of the uid names the resource file, and the source is null. The stream is read as
        // XML and then closed.
        java.io.InputStream stream = new PPRProcessStreamAccess().getInputStream(new StringBOuid(null, "Demo.Sum"));
        Assert.Equal("Process", CATXMLNode.createNode(stream).getTag());
        stream.close();
        // A missing resource yields null rather than an exception.
        Assert.Null(new PPRProcessStreamAccess().getInputStream(new StringBOuid(null, "Demo.Missing")));
    }

    /// <summary>
    /// Only getBOuid returns data, so the ids "1" and "2" are what separate the two contexts.
    /// </summary>
    class ExeContext : BOUserExeContext
    {
        BOuid uid;
        public ExeContext(string id) { uid = new StringBOuid("ctx", id); }
        public BOuid getBOuid() { return uid; }
        public object getValue(string id) { return null; }
        public void putValue(string id, object value) { }
        public BOBasket getBOBasket() { return null; }
        public void abort() { }
        public void commit() { }
        public void close() { }
    }

    [Fact]
    public void B1_BOObjectsKeepAttributesAFatherPerContextAndOnePrototype()
    {
        DefaultBOBasketElement bolt = new DefaultBOBasketElement(new StringBOuid("bo", "A1"), "Bolt");
        // Asking for attribute uids before any attribute is set throws.
        Assert.Throws<BOException>(() => bolt.getAttributesUid(null));
        bolt.setAttributeValue(null, new StringBOuid("", "Color"), "red");
        bolt.setAttributeValue(null, new StringBOuid("", "Size"), null);
        Assert.Equal("red", bolt.getAttributeValue(new StringBOuid("x", "Color")));
        // Color is found through a uid with another source, and the attribute set to null is not
        // kept, so one uid remains.
        Assert.Single(bolt.getAttributesUid(null));
        ExeContext one = new ExeContext("1"), two = new ExeContext("2");
        bolt.setFather(one, new StringBOuid("bo", "F1"));
        bolt.setFather(two, new StringBOuid("bo", "F2"));
        Assert.Equal("F2", bolt.getFather(two).getAsString());
        bolt.setFather(one, null);
        // Each context keeps its own father, and setting it to null makes a later get throw with
        // this message.
        Assert.Equal("Father is null", Assert.Throws<BOException>(() => bolt.getFather(one)).getMessage());
        // Reading the description before one is set throws.
        Assert.Throws<BOException>(() => bolt.getDescription());
        CATXMLNode proto = CATXMLNode.createNode("<Def><Step name='a'/><Other/><Step name='b'/></Def>");
        bolt.setDescription(proto);
        // A description can be set only once, and a second set throws.
        Assert.Throws<BOException>(() => bolt.setDescription(proto));
        CATXMLNode[] steps = bolt.getElements(bolt.getDescription(), "Step");
        // Only the matching children are returned, in document order, so Other is skipped and "a"
        // and "b" remain.
        Assert.Equal(new[] { "a", "b" }, Array.ConvertAll(steps, n => n.getAttributeValue("name")));
        Assert.Empty(XMLManipulator.getElements(proto, "None"));
    }

    [Fact]
    public void B2_DefaultBOuidsAre32CharactersAndUnique()
    {
        DefaultBOuid a = new DefaultBOuid("PLM"), b = new DefaultBOuid();
        Assert.Equal(32, a.getAsString().Length);
        Assert.NotEqual(a.getAsString(), b.getAsString());
        // Two uids made in turn differ yet share their first 24 characters.
        Assert.Equal(a.getAsString().Substring(0, 24), b.getAsString().Substring(0, 24));
        Assert.Equal("PLM", a.getSourceName());
        // Equality uses the id alone, while ToString joins source and id with ":-:".
        Assert.Equal(new StringBOuid("s", "id"), new StringBOuid("t", "id"));
        Assert.Equal("s:-:id", new StringBOuid("s", "id").ToString());
    }

    [Fact]
    public void B3_BasketPutsGetsRemovesAndClears()
    {
        DefaultBOBasket basket = new DefaultBOBasket();
        // A new basket throws when listed, but after clearBasket the list is empty instead.
        Assert.Throws<BOException>(() => basket.getListOfUids());
        Assert.Throws<BOException>(() => basket.putElement(null));
        basket.putElement(new DefaultBOBasketElement(new StringBOuid("bo", "A1"), "Bolt"));
        basket.putElement(new DefaultBOBasketElement(new StringBOuid("bo", "A2"), "Nut", "nut.png"));
        // Elements are found by id whatever the source of the uid.
        Assert.Equal("Nut", basket.getElement(new StringBOuid("other", "A2")).getAlias());
        Assert.Equal("nut.png", basket.getElement(new StringBOuid("", "A2")).getIconURL());
        basket.removeElement(new StringBOuid("", "A1"));
        Assert.Null(basket.getElement(new StringBOuid("", "A1")));
        Assert.Equal("A2", Assert.Single(basket.getListOfUids()).getAsString());
        Assert.Throws<BOException>(() => basket.removeElement(null));
        basket.clearBasket();
        Assert.Empty(basket.getListOfUids());
    }

    class QtyAbove : BOFilter
    {
        public java.util.Vector getVariableExpression(java.util.Vector v) { return v; }
        /// <summary>
        /// Each column is read as "BOColumn.&lt;name&gt;", and a non-numeric qty makes int.Parse
        /// throw.
        /// </summary>
        public double value(java.util.Hashtable vars) { return int.Parse((string)vars.get("BOColumn.qty")) > 5 ? 1.0 : 0.0; }
    }

    [Fact]
    public void B4_ResultSetWritesTheRowsThatPassTheFilter()
    {
        DefaultBOResultSet rows = new DefaultBOResultSet();
        rows.addLine(new object[] { "Bolt", "4" });
        rows.addLine(new object[] { "Nut", "7" });
        rows.addLine(new object[] { null, "9" });
        rows.addLine(new object[] { "A & <B>", "1" });
        DefaultBOdatasResultSet set = new DefaultBOdatasResultSet(new DefaultBOMetaData(new[] { "name", "qty" }), rows);
        string all = set.getXMLDescription();
        Assert.Contains("<Name value=\"qty\"/>", all);
        Assert.Contains("<Column name=\"name\" value=\"Bolt\"/>", all);
        // Calling getXMLDescription again gives the same text.
        Assert.Equal(all, set.getXMLDescription());
        // The characters &, < and > in values are escaped.
        Assert.Contains("<Column name=\"name\" value=\"A &amp; &lt;B&gt;\"/>", all);
        set.setFilters(new QtyAbove());
        string some = set.getXMLDescription();
        Assert.DoesNotContain("Bolt", some);
        // The filter keeps qty 7 and 9 and drops 4 and 1. The null name of the qty-9 row is
        // written as an empty value.
        Assert.Contains("<Column name=\"qty\" value=\"7\"/>", some);
        Assert.Contains("<Column name=\"name\" value=\"\"/>", some);
        Assert.Equal("<BOdatasResultSet>\n</BOdatasResultSet>\n", new DefaultBOdatasResultSet().getXMLDescription());
    }

    [Fact]
    public void B5_ParametersParseAndGrow_ArraysNameTheirType()
    {
        // The pairs after '?' are split on '&', and "junk" has no '=', so only a and b are kept.
        BOparameters p = new BOparameters("http://h/p?a=1&b=2&junk");
        Assert.Equal("1", p.getParameterValue("a"));
        Assert.Equal(2, p.getListOfParameters().Length);
        p.addParamters("c=3");
        // addParamters takes a "name=value" string, and addParameter replaces the existing a.
        p.addParameter("a", "9");
        Assert.Equal("9", p.getParameterValue("a"));
        Assert.Equal("3", p.getParameterValue("c"));
        Assert.Null(p.getParameterValue(null));
        // An empty parameter set lists null, not an empty array.
        Assert.Null(new BOparameters().getListOfParameters());
        BOarrayBOuid uids = new BOarrayBOuid(new BOuid[] { new StringBOuid("", "u1") });
        uids.addAll(new BOuid[] { new StringBOuid("", "u2") });
        Assert.Equal("u2", uids.get(1).getAsString());
        // A null array starts empty and still accepts add.
        BOarrayBOuid none = new BOarrayBOuid(null);
        none.add(new StringBOuid("", "u3"));
        Assert.Equal(1, none.size());
        // The description names the element type but writes no entries, even with two uids held.
        Assert.Equal("<BOarray Type=\"BOuid\"></BOarray>", uids.getXMLDescription());
        Assert.Equal("<BOarray Type=\"BOparameters\"></BOarray>", new BOarrayBOparameters().getXMLDescription());
    }
}

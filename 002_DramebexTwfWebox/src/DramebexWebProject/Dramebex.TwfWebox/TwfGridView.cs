/*
 * Extends GridView so that paging and sorting run through client-script calls instead of the
 * built-in postback links, and the control renders as a div. On a request whose _CALLBACK_ field
 * equals this ClientID, OnLoad reads the page index and sort fields and raises PageSorting so the
 * host can rebind. Rendering then writes a SUCCE-prefixed message with paging, sort, optional view
 * state and event-validation values and the table HTML, and ends the response. On ordinary
 * requests, OnPreRender registers the script that builds the client object, and RenderControl
 * appends a hidden field of page and sort state that OnLoad parses on the next post. Record count,
 * page index, sort and the partial-source flag are kept in ViewState under ClientID-prefixed keys
 * and restored by LoadViewState before OnLoad.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Drawing;
using System.IO;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Security.Permissions;

namespace Dramebex.TwfWebox
{
    /// <summary>
    /// PageSorting is the default event. The base Sorting and PageIndexChanging events are
    /// redeclared below as obsolete errors, so paging and sorting reach the host page only through
    /// PageSorting.
    /// </summary>
    [
    AspNetHostingPermission(SecurityAction.Demand, Level = AspNetHostingPermissionLevel.Minimal),
    DefaultEvent("PageSorting"),
    DefaultProperty("Columns"),
    Designer(typeof(TwfGridViewDesigner)),
    ToolboxData("<{0}:TwfGridView runat=server></{0}:TwfGridView>")
    ]
    public class TwfGridView : GridView
    {
        #region 常量声明

        /// <summary>
        /// Names of the request fields the client script posts on a callback. The _ORDER_ value is
        /// parsed as an integer and fills the first EGridViewSortArgs argument, the same slot that
        /// the hidden state fills from ColumnIndex.
        /// </summary>
        private static readonly string _PAGEINDEX_ = "_PAGEINDEX_";
        private static readonly string _SORTEXPRESS_ = "_EXPRESS_";
        private static readonly string _SORTORDER = "_ORDER_";
        private static readonly string _SORTDIRECT_ = "_DIRECT_";
        /// <summary>
        /// Any non-empty value marks the request as a callback for every grid on the page, but only
        /// the grid whose ClientID matches the value answers it.
        /// </summary>
        private static readonly string _CALLBACK_ = "_CALLBACK_";
        /// <summary>
        /// Every generated anchor uses this href so a click does not navigate; the onclick script
        /// does the work.
        /// </summary>
        private static readonly string _HREFDEFACTION_ = "javascript:void(0)";

        #endregion

        #region 字段声明
        /// <summary>
        /// Set in OnInit from ClientID: the client-side object variable, the container div id and
        /// the hidden state field id. They stay null in design mode.
        /// </summary>
        private string _CLIENTOBJID_;
        private string _CONTAINERID_;
        private string _CONTROLSTATE_;
        private int _RecordCount = 0;
        /// <summary>
        /// isCallBack is true for a callback aimed at any grid on the page; isThisCallBack is true
        /// only when this grid is the target. Non-target grids render nothing during a callback.
        /// </summary>
        private bool isCallBack = false;
        private bool isThisCallBack = false;
        /// <summary>
        /// Created only on non-callback loads and written after the control by RenderControl, so
        /// the client can post page and sort state back.
        /// </summary>
        private HtmlInputHidden aVState;
        /// <summary>
        /// Null until LoadViewState or OnLoad assigns it, which is why the non-callback code checks
        /// it for null before reading it.
        /// </summary>
        private EGridViewSortArgs aSort;
        /// <summary>
        /// Set by DataBind(int,int) when the source holds only part of the records. While it is
        /// true, PageIndex and PageCount return the logical _EPageIndex and _EPageCount instead of
        /// the base values, which refer to the padded list.
        /// </summary>
        private bool isPartSource = false;
        /// <summary>
        /// Set in OnInit; while false, the Vs* setters discard their values, so nothing is
        /// persisted when page or control view state is off.
        /// </summary>
        private bool isVsSupport = false;
        private int _EPageCount;
        private int _EPageIndex;
        private bool _Zero2Blank = false;
        /// <summary>
        /// When true, callback responses also carry the page's serialized view state and
        /// event-validation value, and the client script is told to keep them (allVsKeep).
        /// </summary>
        private bool _AjaxViewState = false;
        private bool _jQuerySupport = true;
        private string _LoadMsg;
        private string _OnClientError;
        /// <summary>
        /// Color.Empty disables both the row hover handlers and the client focusBgColor setting.
        /// </summary>
        private Color _FocusBgColor;
        private EPagerStyle _EPagerSetting;
        private ESortStyle _ESortSetting;

        #endregion

        #region 构造方法

        /// <summary>
        /// Turns paging on and sets default pager labels and CSS class names. Each CSS setting is
        /// applied only when it is non-empty, so setting one to empty removes that class attribute
        /// from the output.
        /// </summary>
        public TwfGridView()
        {
            _EPagerSetting = new EPagerStyle();
            _ESortSetting = new ESortStyle();
            this.AllowPaging = true;
            this.PagerSettings.FirstPageText = "首页";
            this.PagerSettings.LastPageText = "末页";
            this.PagerSettings.PreviousPageText = "上一页";
            this.PagerSettings.NextPageText = "下一页";
            _EPagerSetting.ClassName = "TwfGv_All";
            _EPagerSetting.NavMessageBarCss = "TwfGv_NavMessage";
            _EPagerSetting.NumBtnBarCss = "TwfGv_NumBtnBar";
            _EPagerSetting.CurrentNumBtnCss = "TwfGv_CurrNumBtn";
            _EPagerSetting.PrevNextBtnCss = "TwfGv_PrevNextBtn";
            _EPagerSetting.DisabledPrevNextBtnCss = "TwfGv_PrevNextDisable";
            _EPagerSetting.GotoClassName = "TwfGv_Goto";
            _EPagerSetting.GotoTxtCss = "TwfGv_Goto_Txt";
            _ESortSetting.SortAscCss = "TwfGv_SortAsc";
            _ESortSetting.SortDefaultCss = "TwfGv_SortDef";
            _ESortSetting.SortDescCss = "TwfGv_SortDesc";
            _LoadMsg = "正在加载数据...";
        }

        #endregion

        #region 公开属性
        /// <summary>
        /// 将数据作为分页导航主体,可以是任意的 IEnumerable 接口或IListSource接口或ICollection接口或实现ITwfRecordCount接口的对象
        /// <para>如果要合理分页,数据源中必须包含恰当的记录总数,具体方法:</para>
        /// <para>IListSource接口的调用返回实例中的IList.Count属性值作为记录总数</para>
        /// <para>ITwfRecordCount接口的调用返回实例中的RecordCount()方法值作为记录总数</para>
        /// <para>IEnumerable接口可以找到生成当前数据源的数据源标识或者直接调用重载方法TwfGridView.DataBind(int,int)来指定分页导航主体</para>
        /// <para>ICollection接口不能实现性能优越的分页,可以在重载方法TwfGridView.DataBind(int,int)聚合无限数据,也可以演化为使用ITwfRecordCount接口</para>
        /// <para>导航分页主体优先顺序为IListSource > ITwfRecordCount > ICollection > IEnumerable</para>
        /// </summary>
        [Browsable(false)]
        public override object DataSource
        {
            get { return base.DataSource; }
            set
            {
                // Record count is chosen in the order IListSource, ITwfRecordCount, ICollection,
                // IEnumerable. For example, a DataTable with 25 rows is counted through
                // GetList().Count as 25. A null value matches no branch, so _RecordCount keeps its
                // previous value and that value is stored again.
                IListSource il = value as IListSource;
                if (il != null)
                {
                    _RecordCount = il.GetList().Count;
                }
                else
                {
                    ITwfRecordCount ie = value as ITwfRecordCount;
                    if (ie != null)
                    {
                        _RecordCount = ie.RecordCount();
                    }
                    else
                    {
                        ICollection ic = value as ICollection;
                        if (ic != null)
                        {
                            _RecordCount = ic.Count;
                        }
                        else
                        {
                            IEnumerable ienum = value as IEnumerable;
                            if (ienum != null)
                            {
                                // Any other enumerable is walked once to count it, and the base
                                // gets the ArrayList copy instead of the original.
                                IEnumerator iator = ienum.GetEnumerator();
                                if (iator != null)
                                {
                                    // 只能读一遍的数据源(如数据读取器)计数时即被读完,复制下来供绑定
                                    ArrayList aL = new ArrayList();
                                    while (iator.MoveNext()) aL.Add(iator.Current);
                                    _RecordCount = aL.Count;
                                    value = aL;
                                }
                            }
                        }
                    }
                }
                // Persisted so that LoadViewState can rebuild the page count on the next post
                // without the source.
                this.VsRecordCount = _RecordCount;
                base.DataSource = value;
            }
        }
        /// <summary>
        /// 表明页面是否为无刷新操作后返回
        /// </summary>
        public bool IsCallBack
        {
            // True only when the callback targets this grid, not when another grid on the page is
            // called back.
            get { return isThisCallBack; }
        }
        /// <summary>
        /// 记录总数,恰当设置记录总数使分页导航正常显示
        /// </summary>
        public int RecordCount
        {
            get { return _RecordCount; }
        }
        /// <summary>
        /// 分页总页数
        /// <para>当指定的数据源为IListSource接口,IEnumerable接口或实现了TwfRecordCount接口时,可以定位分页导航主体,分页行为正常</para>
        /// <para>若数据源为ICollection接口,则分页导航主体不明确,分页行为异常</para>
        /// <para>当需要使用ICollection接口而可以取巧解决时,重载方法TwfGridView.DataBind(int pageIndex,int recordCount)</para>
        /// <para>该方法给予数据绑定开发者极大自由,可延伸实现分页导航所示页数大于当前数据源的情形</para>
        /// </summary>
        public int PageCount
        {
            // This property and PageIndex hide the base members rather than override them, so code
            // that holds the control as a GridView reads the base values.
            get
            {
                if (isPartSource)
                    return _EPageCount;
                else
                    return base.PageCount;
            }
        }
        /// <summary>
        /// 设置当前页索引,按0为始值
        /// </summary>
        public int PageIndex
        {
            get
            {
                if (isPartSource)
                    return _EPageIndex;
                else
                    return base.PageIndex;
            }
            set
            {
                // In partial mode, only the logical index changes and is persisted. The base index
                // stays where DataBind(int,int) put it, which selects the supplied rows inside the
                // padded list.
                if (isPartSource) // ICollection
                {
                    _EPageIndex = value;
                    this.VsPageIndex = _EPageIndex;
                }
                else
                    base.PageIndex = value;
            }
        }
        #endregion

        #region 重载方法

        /// <summary>
        /// <para>重载方法DataBind(int,int),其中第一个参数指定当前显示页索引分页主体(从0开始),第二个参数指定当前数据源记录总数.</para>
        /// <para>该方法是为了突破ICollection接口数据源绑定不能正常分页而提供的,目的是将ICollection接口绑定演化为分页主体明确,更灵活的IEnumerable接口数据源绑定,但是应用该方法需要自行控制分页的页码</para>
        /// <para>该方法可以指定任意的分页页码范围,而无需担心分页导航出错</para>
        /// <para>包括下列使用情形
        /// <code>
        /// objGV.DataBind(0,100);
        /// objGV.DataBind(99,100);
        /// objGV.DataBind(0,110);
        /// objGV.DataBind(int.MaxValue,int.MaxValue);
        /// </code>
        /// </para>
        /// <para>无论数据源中的数据是否对应于分页目标,记录只要存在,分页导航就工作正常</para>
        /// </summary>
        /// <param name="pageIndex">指定当前数据源所代表的记录页索引，如果超出定义的最后页码，则: 数据源代表了实际分页中的最后一页</param>
        /// <param name="recordCount">指定当前数据源所代表的总记录数，如果总数不相符，则：分页不生效，全部记录将显示在网格中</param>
        public virtual void DataBind(int pageIndex, int recordCount)
        {
            // 1.参数合法性判断
            if (!(recordCount >= 0 && pageIndex >= 0))
                throw new System.ApplicationException("parameter pageIndex or recordCount can not be negative");

            // 2.推算出该数据具有的页数
            _EPageCount = recordCount % this.PageSize == 0 ? (recordCount / this.PageSize) : (recordCount / this.PageSize + 1);

            // 3.判断指定的分页页码主体是否已超出数据源所代表的最后一页,是的话取代表数据源最后一页为主体
            if (pageIndex > _EPageCount - 1) pageIndex = _EPageCount - 1;

            // 4.复制原始数据源
            IEnumerable ienm = this.DataSource as IEnumerable;
            // The page count above is a ceiling division. With PageSize 10 and recordCount 95 it
            // is 10, so a requested pageIndex of 12 was clamped to 9. With recordCount 0 the clamp
            // gives -1, but partial mode below then never starts because it needs recordCount
            // above the row count.
            if (ienm != null)
            {
                IEnumerator iator = ienm.GetEnumerator();
                if (iator != null)
                {
                    // The source is copied so it can be counted and padded; the base later pages
                    // over this copy instead of the original.
                    ArrayList aL = new ArrayList(this.PageSize * 2);
                    while (iator.MoveNext()) aL.Add(iator.Current);

                    // 5.判断指定的记录数是否与实际从数据源复制的记录数一致
                    int aLcount = aL.Count;
                    // Partial mode applies only when the source has at least one row and fewer
                    // rows than recordCount. Otherwise the base pages the full source itself and
                    // the pageIndex argument is not applied.
                    if (aLcount > 0 && recordCount > aLcount)
                    {
                        isPartSource = true;
                        this.VsIsPartSource = isPartSource;
                        // For a page before the last one, the source must hold at least PageSize
                        // rows. Appending a copy of its last row gives the base a second page, and
                        // base index 0 shows the supplied rows. Example: PageSize 10, recordCount
                        // 95, pageIndex 3, 10 rows becomes 11 rows. The base shows rows 1 to 10,
                        // while PageIndex reports 3 and PageCount reports 10.
                        if (pageIndex < _EPageCount - 1)
                        {
                            // 6.如果指定页码不是最后一页,那么将数据源的最后1条数据追加到最后来凑数
                            if (aLcount < PageSize) throw new System.ApplicationException("error in the data source, if not the last page,\r\n                                              the number of records must be larger than the page size");
                            object obj = aL[aLcount - 1];
                            aL.Add(obj);
                            base.PageIndex = 0;
                        }
                        else
                        {
                            // 7.如果指定页码是最后一页,那么数据源所代表的记录数一定小于等于每页显示记录数,将数据源的首条数据复制到最前端来凑满一页
                            if (aLcount > PageSize) throw new System.ApplicationException("error in the data source, if it is the last page,\r\n                                             record number must be less than or equal to the size of the page");
                            // For the last page, the source may hold at most PageSize rows.
                            // PageSize copies of its first row are inserted in front, so base page
                            // 1 is exactly the supplied rows. Example: PageSize 10, 5 rows, 15
                            // rows in total; base page 1 covers indexes 10 to 14, which are the
                            // originals.
                            pageIndex = _EPageCount - 1;
                            object obj = aL[0];
                            for (int i = 0; i < PageSize; i++) aL.Insert(0, obj);
                            base.PageIndex = 1;
                        }
                        // Assigned to the base directly so the overridden setter does not recount
                        // the padded ArrayList and overwrite the record count.
                        base.DataSource = aL;
                        _EPageIndex = pageIndex;
                        this.VsPageIndex = _EPageIndex;
                    }
                }
            }

            // 8.Setup
            _RecordCount = recordCount;
            // The caller's recordCount replaces whatever count the DataSource setter derived, and
            // it is persisted for the next post.
            this.VsRecordCount = _RecordCount;
            // Row creation runs here, so the pager built in OnRowCreated already sees the logical
            // PageIndex and PageCount.
            base.DataBind();
        }
        #endregion

        #region 保护属性
        /// <summary>
        /// 保存页面关键字段的ViewState,用于支持ICollection数据源和Ajax提交
        /// </summary>
        protected EGridViewSortArgs VsESortParam
        {
            get {
                // Keys are prefixed with ClientID so several grids can share one page's ViewState.
                // A missing entry yields EGridViewSortArgs.Empty.
                return (this.ViewState[this.ClientID + "_VSESP_"] as EGridViewSortArgs) ?? EGridViewSortArgs.Empty;
            }
            set
            {
                // Values set before OnInit are dropped, because isVsSupport is still false at that
                // point.
                if (isVsSupport) this.ViewState[this.ClientID + "_VSESP_"] = value;
            }
        }
        /// <summary>
        /// 保存页面关键字段的ViewState,用于支持ICollection数据源和Ajax提交
        /// </summary>
        protected int VsRecordCount
        {
            get
            {
                // A missing entry becomes "0" and therefore 0.
                return Convert.ToInt32(this.ViewState[this.ClientID + "_VSRCOUNT_"] ?? "0");
            }
            set
            {
                if (isVsSupport) this.ViewState[this.ClientID + "_VSRCOUNT_"] = value;
            }
        }
        /// <summary>
        /// 保存页面关键字段的ViewState,用于支持ICollection数据源和Ajax提交
        /// </summary>
        protected int VsPageIndex
        {
            get
            {
                return Convert.ToInt32(this.ViewState[this.ClientID + "_VSPAGEINX_"] ?? "0");
            }
            set
            {
                if (isVsSupport) this.ViewState[this.ClientID + "_VSPAGEINX_"] = value;
            }
        }
        /// <summary>
        /// 保存页面关键字段的ViewState,用于支持ICollection数据源和Ajax提交
        /// </summary>
        protected bool VsIsPartSource
        {
            get
            {
                // A missing entry reads as false.
                return this.ViewState[this.ClientID + "_VSIPS_"] != null && Convert.ToBoolean(this.ViewState[this.ClientID + "_VSIPS_"]);
            }
            set
            {
                if (isVsSupport) this.ViewState[this.ClientID + "_VSIPS_"] = value;
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// Each anchor is emitted when its text or the PrevNext CSS setting is non-empty. On the
        /// first page (PageIndex 0 or less), both are disabled and get no onclick; otherwise they
        /// call the client object's toFirst or toPrev.
        /// </summary>
        private void CreateFirstPrev(Control container)
        {
            if (!string.IsNullOrEmpty(PagerSettings.FirstPageText) || !string.IsNullOrEmpty(_EPagerSetting.PrevNextBtnCss))
            {
                HtmlAnchor ano = new HtmlAnchor();
                if (!string.IsNullOrEmpty(_EPagerSetting.PrevNextBtnCss)) ano.Attributes.Add("class", _EPagerSetting.PrevNextBtnCss);
                ano.HRef = _HREFDEFACTION_;
                ano.InnerText = PagerSettings.FirstPageText;
                if (this.PageIndex <= 0)
                {
                    ano.Disabled = true;
                    // AttributeCollection.Add replaces the existing value, so the disabled class
                    // overwrites the normal class set above.
                    if (!string.IsNullOrEmpty(_EPagerSetting.DisabledPrevNextBtnCss)) ano.Attributes.Add("class", _EPagerSetting.DisabledPrevNextBtnCss);
                }
                else
                {
                    ano.Disabled = false;
                    ano.Attributes.Add("onclick", _CLIENTOBJID_ + ".toFirst()");
                }
                container.Controls.Add(ano);
                container.Controls.Add(new LiteralControl("  "));
            }
            if (!string.IsNullOrEmpty(PagerSettings.PreviousPageText) || !string.IsNullOrEmpty(_EPagerSetting.PrevNextBtnCss))
            {
                HtmlAnchor ano = new HtmlAnchor();
                if (!string.IsNullOrEmpty(_EPagerSetting.PrevNextBtnCss)) ano.Attributes.Add("class", _EPagerSetting.PrevNextBtnCss);
                ano.HRef = _HREFDEFACTION_;
                ano.InnerText = PagerSettings.PreviousPageText;
                if (this.PageIndex <= 0)
                {
                    ano.Disabled = true;
                    if (!string.IsNullOrEmpty(_EPagerSetting.DisabledPrevNextBtnCss)) ano.Attributes.Add("class", _EPagerSetting.DisabledPrevNextBtnCss);
                }
                else
                {
                    ano.Disabled = false;
                    ano.Attributes.Add("onclick", _CLIENTOBJID_ + ".toPrev()");
                }
                container.Controls.Add(ano);
                container.Controls.Add(new LiteralControl("  "));
            }
        }

        /// <summary>
        /// The mirror of CreateFirstPrev. Next and Last are disabled once PageIndex reaches
        /// PageCount - 1, which also covers PageCount 0 with PageIndex 0.
        /// </summary>
        private void CreateLastNext(Control container)
        {
            if (!string.IsNullOrEmpty(PagerSettings.NextPageText) || !string.IsNullOrEmpty(_EPagerSetting.PrevNextBtnCss))
            {
                HtmlAnchor ano = new HtmlAnchor();
                if (!string.IsNullOrEmpty(_EPagerSetting.PrevNextBtnCss)) ano.Attributes.Add("class", _EPagerSetting.PrevNextBtnCss);
                ano.HRef = _HREFDEFACTION_;
                ano.InnerText = PagerSettings.NextPageText;
                if (this.PageIndex >= this.PageCount - 1)
                {
                    ano.Disabled = true;
                    if (!string.IsNullOrEmpty(_EPagerSetting.DisabledPrevNextBtnCss)) ano.Attributes.Add("class", _EPagerSetting.DisabledPrevNextBtnCss);
                }
                else
                {
                    ano.Disabled = false;
                    ano.Attributes.Add("onclick", _CLIENTOBJID_ + ".toNext()");
                }
                container.Controls.Add(ano);
                container.Controls.Add(new LiteralControl("  "));
            }
            if (!string.IsNullOrEmpty(PagerSettings.LastPageText) || !string.IsNullOrEmpty(_EPagerSetting.PrevNextBtnCss))
            {
                HtmlAnchor ano = new HtmlAnchor();
                if (!string.IsNullOrEmpty(_EPagerSetting.PrevNextBtnCss)) ano.Attributes.Add("class", _EPagerSetting.PrevNextBtnCss);
                ano.HRef = _HREFDEFACTION_;
                ano.InnerText = PagerSettings.LastPageText;
                if (this.PageIndex >= this.PageCount - 1)
                {
                    ano.Disabled = true;
                    if (!string.IsNullOrEmpty(_EPagerSetting.DisabledPrevNextBtnCss)) ano.Attributes.Add("class", _EPagerSetting.DisabledPrevNextBtnCss);
                }
                else
                {
                    ano.Disabled = false;
                    ano.Attributes.Add("onclick", _CLIENTOBJID_ + ".toLast()");
                }
                container.Controls.Add(ano);
                container.Controls.Add(new LiteralControl("  "));
            }
        }

        /// <summary>
        /// Shows a window of at most PageButtonCount numbers around the current page, with up
        /// positions after it and down positions before it. Example: PageButtonCount 10 gives up 5
        /// and down 4. With 20 pages and PageIndex 7, pages 0 to 2 and 13 onward are skipped,
        /// leaving 3 to 12. Near the ends, the second half of each skip test keeps the window full:
        /// PageIndex 19 shows 10 to 19.
        /// </summary>
        private void CreateNumberBtns(Control container)
        {
            int up = PagerSettings.PageButtonCount / 2;
            int down = PagerSettings.PageButtonCount % 2 == 0 ? up - 1 : up;
            HtmlGenericControl spc = new HtmlGenericControl("span");
            if (!string.IsNullOrEmpty(_EPagerSetting.NumBtnBarCss)) spc.Attributes.Add("class", _EPagerSetting.NumBtnBarCss);
            for (int ii = 0; ii < PageCount; ii++)
            {
                if (this.PageCount > PagerSettings.PageButtonCount)
                {
                    if (ii < this.PageIndex - down && this.PageCount - 1 - ii > this.PagerSettings.PageButtonCount - 1) continue;
                    if (ii > this.PageIndex + up && ii > PagerSettings.PageButtonCount - 1) continue;
                }
                Control ctl = null;
                // The current page is a disabled span, not a link. Every other number calls
                // toNavNum with the zero-based index but displays it one-based.
                if (ii == this.PageIndex)
                {
                    HtmlGenericControl hgc = new HtmlGenericControl("span");
                    if (!string.IsNullOrEmpty(_EPagerSetting.CurrentNumBtnCss)) hgc.Attributes["class"] = _EPagerSetting.CurrentNumBtnCss;
                    hgc.InnerText = (ii + 1).ToString();
                    hgc.Disabled = true;
                    ctl = hgc;
                }
                else
                {
                    HtmlAnchor ano = new HtmlAnchor();
                    ano.HRef = _HREFDEFACTION_;
                    if (!string.IsNullOrEmpty(_EPagerSetting.NumBtnCss)) ano.Attributes.Add("class", _EPagerSetting.NumBtnCss);
                    ano.InnerText = (ii + 1).ToString();
                    ano.Attributes.Add("onclick", _CLIENTOBJID_ + ".toNavNum('" + ii.ToString() + "')");
                    ctl = ano;
                }
                spc.Controls.Add(ctl);
                spc.Controls.Add(new LiteralControl("  "));
            }
            container.Controls.Add(spc);
        }

        /// <summary>
        /// The text box gets a fixed id, ClientID plus _txtGoto, and starts at the one-based
        /// current page. The onfocus dropdown hook is added only when a GoToDropdown mode is set. A
        /// null button text renders as an empty label.
        /// </summary>
        private void CreateGotoBar(Control container)
        {
            HtmlGenericControl spc = new HtmlGenericControl("span");
            if (!string.IsNullOrEmpty(_EPagerSetting.GotoClassName)) spc.Attributes.Add("class", _EPagerSetting.GotoClassName);
            HtmlInputText txt = new HtmlInputText();
            if (!string.IsNullOrEmpty(_EPagerSetting.GotoTxtCss)) txt.Attributes.Add("class", _EPagerSetting.GotoTxtCss);
            txt.Attributes.Add("id", this.ClientID + "_txtGoto");
            txt.Value = (this.PageIndex + 1).ToString();
            if (_EPagerSetting.GoToDropdown != TwfGoDropdownAction.None)
            {
                txt.Attributes.Add("onfocus", string.Format("{0}.dispDrpTxtGt(this)", _CLIENTOBJID_));
            }
            spc.Controls.Add(txt);
            HtmlInputButton hib = new HtmlInputButton();
            if (!string.IsNullOrEmpty(_EPagerSetting.GotoBtnCss)) hib.Attributes.Add("class", _EPagerSetting.GotoBtnCss);
            hib.Attributes.Add("onclick", _CLIENTOBJID_ + ".gotoNav()");
            hib.Value = _EPagerSetting.GotoBtnText ?? "";
            spc.Controls.Add(hib);
            container.Controls.Add(spc);
            container.Controls.Add(new LiteralControl(" "));
        }

        /// <summary>
        /// Used only during this grid's own callback. VerifyRenderingInServerForm requires the grid
        /// to sit inside a server form. The children are rendered into a buffer, and the whole
        /// message is sent by RspCallBackResult, which ends the response.
        /// </summary>
        private void RenderHtml(HtmlTextWriter defWriter)
        {
            if (this.Page != null)
            {
                this.Page.VerifyRenderingInServerForm(this);
                StringBuilder sb = new StringBuilder(2048);
                StringWriter sw = new StringWriter(sb);
                HtmlTextWriter writer = new HtmlTextWriter(sw);
                base.RenderChildren(writer);
                // Both stay empty unless TransferFormState fills them, so those message fields are
                // blank when AjaxViewState is off.
                string vstate = "";
                string vl = "";
                TransferFormState(ref vstate, ref vl);
                // Callback响应消息: SUCCE【当前页码(4)】,【全部页数(4)】,0000,0000~【排序列索引】,【排序字段】,【排序方式】~【ViewState(状态值)】~【EventVerify(校验值)】~【HTML字符串】
                // callback结果以SUCCE开头
                RspCallBackResult(string.Format("SUCCE{0},{1},{2},{3}~{4},{5},{6}~{8}~{9}~{7}", 
                    PageIndex.ToString().PadLeft(4, '0'), 
                    PageCount.ToString().PadLeft(4, '0'), 
                    "0000",
                    "0000",
                    aSort.ColumnIndex.ToString(),
                    aSort.SortExpression,
                    aSort.DirectString,
                    sb.ToString(),
                    vstate,vl
                    ));
            }
            else
            {
                // Without a page there is no response to write, so the children render normally.
                base.RenderChildren(defWriter);
            }
        }

        private void TransferFormState(ref string rVstate, ref string rEvl)
        {
            // Does nothing unless AjaxViewState is on and view state is supported, leaving both
            // outputs as empty strings.
            if (_AjaxViewState && isVsSupport)
            {
                // viewstate
                MethodInfo MfDecompose = this.Page.GetType().GetMethod("DecomposeViewStateIntoChunks", BindingFlags.NonPublic | BindingFlags.Instance)
                    ?? this.Page.GetType().GetMethod("GetSavedViewState", BindingFlags.NonPublic | BindingFlags.Instance); // Mono 的 System.Web
                object vsChunks = MfDecompose.Invoke(this.Page, null);
                ICollection ichs = vsChunks as ICollection ?? new object[] { vsChunks };
                if (ichs != null && ichs.Count > 0)
                {
                    StringBuilder sb = new StringBuilder(1024);
                    int ii = 0,kk = ichs.Count-1;
                    // The foreach casts each chunk to string and joins the chunks with '#'; for
                    // example, chunks a, b and c become "a#b#c".
                    foreach (string ss in ichs)
                    {
                        sb.Append(ss);
                        if (ii < kk) sb.Append("#");
                        ii++;
                    }
                    rVstate = sb.ToString();
                }
                // eventvalidation
                if (this.Page.EnableEventValidation)
                {
                    // The event-validation field value comes from a non-public ClientScriptManager
                    // method; its result is used only when it is a string.
                    MethodInfo MfGetEvl = this.Page.ClientScript.GetType().GetMethod("GetEventValidationFieldValue", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (MfGetEvl != null) rEvl = MfGetEvl.Invoke(this.Page.ClientScript, null) as string ?? ""; // Mono 的 System.Web 无此方法,客户端沿用页面原有的校验值
                }
            }
        }

        private void SortAction(GridViewRow aRow)
        {
            int colCount = aRow.Cells.Count;
            for (int ii = 0; ii < colCount; ii++)
            {
                TableCell tmpCell = aRow.Cells[ii];
                if (tmpCell.Controls.Count > 0)
                {
                    if (tmpCell.Controls[0] is LinkButton)
                    {
                        LinkButton retLBtn = tmpCell.Controls[0] as LinkButton;
                        HtmlAnchor ano = new HtmlAnchor();
                        if (!string.IsNullOrEmpty(_ESortSetting.SortDefaultCss)) ano.Attributes.Add("class", _ESortSetting.SortDefaultCss);
                        ano.HRef = _HREFDEFACTION_;
                        ano.InnerText = retLBtn.Text;
                        ano.Attributes.Add("onclick", string.Format("{0}.toSort(\"{1}\",\"{2}\",\"{3}\")", _CLIENTOBJID_, ii.ToString(), ii < this.Columns.Count ? (this.Columns[ii].SortExpression ?? "") : "", "asc"));
                        tmpCell.Controls.Clear();
                        tmpCell.Controls.Add(ano);
                        // On the currently sorted column, the default class is removed and
                        // replaced by the ascending or descending class. The matching formatter
                        // wraps the header text; for example, "{0} (asc)" turns Name into "Name
                        // (asc)".
                        if (aSort != null && aSort.ColumnIndex == ii)
                        {
                            ano.Attributes.Remove("class");
                            if (aSort.SortDirection == SortDirection.Ascending)
                            {
                                if (!string.IsNullOrEmpty(_ESortSetting.SortAscCss)) ano.Attributes.Add("class", _ESortSetting.SortAscCss);
                                if (!string.IsNullOrEmpty(_ESortSetting.AscFormatter)) ano.InnerText = string.Format(_ESortSetting.AscFormatter, ano.InnerText);
                            }
                            else if (aSort.SortDirection == SortDirection.Descending)
                            {
                                if (!string.IsNullOrEmpty(_ESortSetting.SortDescCss)) ano.Attributes.Add("class", _ESortSetting.SortDescCss);
                                if (!string.IsNullOrEmpty(_ESortSetting.DescFormatter)) ano.InnerText = string.Format(_ESortSetting.DescFormatter, ano.InnerText);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears any buffered output, writes only the message, and calls Response.End, which stops
        /// the request so nothing else of the page is written after the message.
        /// </summary>
        private void RspCallBackResult(string result)
        {
            if (this.Page != null)
            {
                this.Page.Response.Clear();
                this.Page.Response.Write(result);
                this.Page.Response.End();
            }
        }

        private void CreatePagerNav(Control container)
        {
            // {RecordCount} is filled with PageSize, {TotalCount} with the record count, and
            // {PageIndex} is one-based. With PageIndex 2 and 10 pages, "{PageIndex}/{PageCount}"
            // becomes "3/10". The result is added as a literal, so the formatter can contain
            // markup.
            string outMsg = _EPagerSetting.PagerInfoFormatter.Replace("{RecordCount}", PageSize.ToString()).Replace("{TotalCount}", _RecordCount.ToString()).Replace("{PageIndex}", (PageIndex + 1).ToString()).Replace("{PageCount}", PageCount.ToString());
            HtmlGenericControl hco = new HtmlGenericControl("span");
            if (!string.IsNullOrEmpty(_EPagerSetting.NavMessageBarCss)) hco.Attributes.Add("class", _EPagerSetting.NavMessageBarCss);
            hco.Controls.Add(new LiteralControl(outMsg));
            container.Controls.Add(hco);
        }

        #endregion

        #region 受保护方法

        /// <summary>
        /// <para>订阅CreateGenericControls事件</para>
        /// <para>创建自定义分页栏html的重载方法OnCreateGenericControls(Control)</para>
        /// <para>可以在container参数容器中添加控件</para>
        /// </summary>
        protected virtual void OnCreateGenericControls(Control container)
        {
            // Handlers are stored in the control's Events list under a per-instance key object,
            // added by the CreateGenericControls event accessors.
            TwfCreateGenControlHandler createGenericControlsHandler = this.Events[createGenericControlsKey] as TwfCreateGenControlHandler;

            if (createGenericControlsHandler != null)
            {
                createGenericControlsHandler(this, container);
            }
        }

        /// <summary>
        /// <para>订阅PageSorting事件</para>
        /// <para>分页排序回发事件重载方法OnPageSorting(GridViewPageEventArgs,EGridViewSortArgs)</para>
        /// <para>在ePage中返回待载入当前页索引(当前页索引从0开始)</para>
        /// <para>在eSort中返回排序字段(包括属性名,复合连接符和排序方向)</para>
        /// <para>注意复合属性链如 pp.Sex 中,表达了pp对象的属性值Sex获得不区分大小写的比较结果</para>
        /// </summary>
        protected virtual void OnPageSorting(GridViewPageEventArgs ePage, EGridViewSortArgs eSort)
        {
            // Called from OnLoad whenever a new page or sort arrives, so the host can load and
            // bind the requested page before rendering.
            TwfPageSortHandler handler = this.Events[pageSortingKey] as TwfPageSortHandler;
            if (handler != null) handler(this,ePage,eSort);
        }

        /// <summary>
        /// <para>创建分页导航按钮的重载方法</para>
        /// <para>NavButton = PrevNext 如 上一页 下一页 末页 首页 </para>
        /// <para>NavButton = PageNumber 如 1 2 3 4 5</para>
        /// <para>NavButton = PrevPageNextPageNum 如 上页  下页  1  2  3  末页  首页  </para>
        /// <para>具体类型定义见<see cref="TwfGridViewNavButton"/></para>
        /// </summary>
        protected virtual void CreatePagerBtns(Control container)
        {
            // Each layout only changes the order in which the three builders add anchors to the
            // cell. A NavButton value not listed here produces no buttons.
            switch (_EPagerSetting.NavButton)
            {
                case (TwfGridViewNavButton.PrevNext): CreateFirstPrev(container); CreateLastNext(container); break;
                case (TwfGridViewNavButton.NumButtons): CreateNumberBtns(container); break;
                case (TwfGridViewNavButton.NumPrevNext): { CreateNumberBtns(container); CreateFirstPrev(container); CreateLastNext(container); } break;//方案一
                case (TwfGridViewNavButton.PrevNextNum): { CreateFirstPrev(container); CreateLastNext(container); CreateNumberBtns(container); } break;//方案二
                case (TwfGridViewNavButton.PrevNumNext): { CreateFirstPrev(container); CreateNumberBtns(container); CreateLastNext(container); } break;//方案三
            }
        }

        /// <summary>
        /// 重载方法OnInit(EventArgs)
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // ClientID is settled by Init, so the derived ids are built here. The callback flags
            // and isVsSupport must be known before LoadViewState and OnLoad, which depend on them.
            if (!this.DesignMode)
            {
                _CLIENTOBJID_ = this.ClientID + "_TWFOBJ_";
                _CONTAINERID_ = this.ClientID + "_TWGCONTAINER_";
                _CONTROLSTATE_ = this.ClientID + "_TWGSTATE_";
                isCallBack = !string.IsNullOrEmpty(this.Page.Request[_CALLBACK_]);
                if (isCallBack) isThisCallBack = this.Page.Request[_CALLBACK_] == this.ClientID;
                // Both the page and this control must have view state enabled, or the Vs* setters
                // ignore writes.
                isVsSupport = this.Page.EnableViewState && this.EnableViewState;
            }
            base.OnInit(e);
        }

        /// <summary>
        /// Called only on postbacks that carry saved state, after OnInit and before OnLoad. It
        /// restores the sort, count, logical index and partial flag, and recomputes the page count
        /// by ceiling division: 95 records at 10 per page gives 10.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            aSort = this.VsESortParam;
            _RecordCount = this.VsRecordCount;
            _EPageCount = _RecordCount % PageSize != 0 ? _RecordCount / PageSize + 1 : _RecordCount / PageSize;
            _EPageIndex = this.VsPageIndex;
            isPartSource = this.VsIsPartSource;
        }

        /// <summary>
        /// 重载方法OnLoad(EventArgs)
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            if (isCallBack)
            {
                if (isThisCallBack)
                {
                    // A missing page index means page 0, and a negative one is clamped to 0. A
                    // non-numeric value makes int.Parse throw.
                    string rPageIndex = this.Page.Request[_PAGEINDEX_] ?? "0";
                    int nPageIndex = int.Parse(rPageIndex);
                    PageIndex = nPageIndex < 0 ? 0 : nPageIndex;
                    string rExprs = this.Page.Request[_SORTEXPRESS_] ?? "";
                    // A missing _ORDER_ falls back to an empty string, which int.Parse rejects
                    // with a FormatException, so the client must always send it.
                    string rOrder = this.Page.Request[_SORTORDER] ?? "";
                    string rDirect = this.Page.Request[_SORTDIRECT_] ?? "";
                    EGridViewSortArgs nSorts = new EGridViewSortArgs(int.Parse(rOrder), rExprs, rDirect);
                    this.aSort = nSorts;
                    // PageIndex here goes through this class's property, so in partial mode it
                    // updates the logical index rather than the base one.
                    OnPageSorting(new GridViewPageEventArgs(PageIndex), nSorts);
                    this.VsESortParam = aSort;
                }
            }
            else
            {
                // The hidden field echoes the posted state or, on a first load, a new
                // "index,count,0000,0000~column,expression,direction" string. With no sort yet,
                // that string uses -1 and two empty values.
                aVState = new HtmlInputHidden();
                aVState.ID = _CONTROLSTATE_;
                string vState = this.Page.Request[_CONTROLSTATE_];
                aVState.Value = vState ?? string.Format("{0},{1},{2},{3}~{4},{5},{6}",
                    this.PageIndex.ToString(),
                    this.PageCount.ToString(),
                    "0000",
                    "0000",
                    this.aSort != null ? this.aSort.ColumnIndex : -1,
                    this.aSort != null ? this.aSort.SortExpression : "",
                    this.aSort != null ? this.aSort.DirectString : ""
                    );
                if (vState != null)
                {
                    // The posted state must hold both '~' parts with at least three
                    // comma-separated sort values, or the indexing below throws.
                    string[] arrInfo = vState.Split('~');
                    string[] arrPage = arrInfo[0].Split(',');
                    string[] arrSort = arrInfo[1].Split(',');
                    int preIndex = PageIndex;
                    PageIndex = int.Parse(arrPage[0]);
                    EGridViewSortArgs nSorts = new EGridViewSortArgs(int.Parse(arrSort[0]), arrSort[1], arrSort[2]);
                    aSort = nSorts;
                    if (isVsSupport)
                    {
                        EGridViewSortArgs oldSorts = this.VsESortParam;
                        // With view state, PageSorting fires only when the page or the sort
                        // differs from the stored values, using EGridViewSortArgs.Equals. Without
                        // view state there is nothing to compare against, so it fires on every
                        // post.
                        if (!(preIndex == PageIndex && nSorts.Equals(oldSorts)))
                        {
                            OnPageSorting(new GridViewPageEventArgs(PageIndex), nSorts);
                        }
                        this.VsESortParam = nSorts;
                    }
                    else
                    {
                        OnPageSorting(new GridViewPageEventArgs(PageIndex), nSorts);
                    }
                }
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// <para>修改该方法会影响分页行为 </para>
        /// <para>重载方法OnRowCreated(GridViewRowEventArgs)</para>
        /// </summary>
        protected override void OnRowCreated(GridViewRowEventArgs e)
        {
            // Headers get client sort anchors only when AllowSorting is on. The base pager row's
            // content is discarded and rebuilt as a single cell holding the info text, buttons,
            // goto bar and any custom controls.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                if (this.AllowSorting)
                {
                    SortAction(e.Row);
                }
            }
            else if (e.Row.RowType == DataControlRowType.Pager)
            {
                e.Row.Controls.Clear();
                TableCell tc = new TableCell();
                if (!string.IsNullOrEmpty(_EPagerSetting.ClassName)) tc.Attributes.Add("class", _EPagerSetting.ClassName);
                tc.ColumnSpan = this.Columns.Count > 0 ? this.Columns.Count : 100;
                if (!string.IsNullOrEmpty(_EPagerSetting.PagerInfoFormatter))
                {
                    CreatePagerNav(tc);
                }
                CreatePagerBtns(tc);
                if (_EPagerSetting.GoToBarEnable)
                {
                    CreateGotoBar(tc);
                }
                OnCreateGenericControls(tc);
                e.Row.Controls.Add(tc);
            }
            else
            {
                if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.EmptyDataRow)
                {
                    // Hover handlers are attached to data and empty-data rows only when a focus
                    // color is set.
                    if (_FocusBgColor != Color.Empty)
                    {
                        e.Row.Attributes.Add("onmouseover", string.Format("{0}.roFocus(this)", _CLIENTOBJID_));
                        e.Row.Attributes.Add("onmouseout", string.Format("{0}.roBlur(this)", _CLIENTOBJID_));
                    }
                }
            }
            base.OnRowCreated(e);
        }

        /// <summary>
        /// 重载方法OnPreRender(EventArgs)
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            // Scripts and styles are registered only on ordinary requests, because a callback
            // response is ended before the page renders.
            if (!isCallBack)
            {
                // This check comes before the include is registered on the next lines. The first
                // grid on a page therefore adds the stylesheet link, and later grids see the
                // include already registered and skip it.
                if (!this.Page.ClientScript.IsClientScriptIncludeRegistered(this.GetType(), "TwfComponents_Resource_TwfGridView_js"))
                {
                    if (this.Page.Header != null)
                    {
                        this.Page.Header.Controls.Add(new LiteralControl(string.Format("<link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\"/>", this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "TwfComponents.Resource.TwfDefault.css"))));
                    }
                }
                if (_jQuerySupport)this.Page.ClientScript.RegisterClientScriptResource(this.GetType(), "TwfComponents.Resource.jquery_1_4_1_min.js");
                this.Page.ClientScript.RegisterClientScriptInclude(this.GetType(), "TwfComponents_Resource_TwfGridView_js", this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "TwfComponents.Resource.TwfGridView.js"));
                StringBuilder sbuilder = new StringBuilder();
                // One startup script per grid, keyed by ClientID, creates the client object, sets
                // its options and calls Init last. LoadMsg is placed in double quotes.
                // OnClientError and OnGotoClientSubmit are written unquoted, so they must be
                // script expressions such as function names.
                sbuilder.Append(string.Format("var {0}=new TwfGridView(\"{1}\");", _CLIENTOBJID_, this.ClientID));
                if (!string.IsNullOrEmpty(_LoadMsg)) sbuilder.Append(string.Format("{0}.loadMsg=\"{1}\";", _CLIENTOBJID_, _LoadMsg));
                if (!string.IsNullOrEmpty(_OnClientError)) sbuilder.Append(string.Format("{0}.fnError={1};", _CLIENTOBJID_, _OnClientError));
                // The color is written as hexadecimal RGB; for example, R 255, G 204, B 0 gives
                // "#FFCC00".
                if (_FocusBgColor != Color.Empty) sbuilder.Append(string.Format("{0}.focusBgColor=\"{1}\";", _CLIENTOBJID_, string.Format("#{0:X2}{1:X2}{2:X2}", _FocusBgColor.R, _FocusBgColor.G, _FocusBgColor.B)));
                if (_EPagerSetting.GoToBarEnable)
                {
                    if (!string.IsNullOrEmpty(_EPagerSetting.OnGotoClientSubmit)) sbuilder.Append(string.Format("{0}.fnTxtGotoSubmit={1};", _CLIENTOBJID_, _EPagerSetting.OnGotoClientSubmit));
                    if (_EPagerSetting.GoToDropdown == TwfGoDropdownAction.DropdownSubmit) sbuilder.Append(string.Format("{0}.goDrpdownAuto=true;", _CLIENTOBJID_));
                }
                if (_AjaxViewState) sbuilder.Append(string.Format("{0}.allVsKeep=true;",_CLIENTOBJID_));
                sbuilder.Append(string.Format("{0}.Init();", _CLIENTOBJID_));
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), this.ClientID, sbuilder.ToString(), true);
            }
            base.OnPreRender(e);
        }

        /// <summary>
        /// 重载方法OnRowDataBound(GridViewRowEventArgs)
        /// </summary>
        protected override void OnRowDataBound(GridViewRowEventArgs e)
        {
            // Only cells whose Text is exactly "0" are blanked. Text such as "0.0", and template
            // cells whose content lives in child controls, are left unchanged.
            if (e.Row.RowType == DataControlRowType.DataRow && Zero2Blank)
            {
                int iCol = 0, jCol = e.Row.Cells.Count;
                while (iCol < jCol)
                {
                    TableCell tc = e.Row.Cells[iCol];
                    if (tc.Text == "0") tc.Text = "";
                    iCol++;
                }
            }
            base.OnRowDataBound(e);
        }

        /// <summary>
        /// 呈现html的内部方法,可以跟踪该方法观察页面的重载过程
        /// </summary>
        /// <param name="writer">呈现容器,<see cref="HtmlTextWriter "/></param>
        protected override void Render(HtmlTextWriter writer)
        {
            // The id is added to the writer before the outer div tag is rendered, so the container
            // div carries _CONTAINERID_.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, _CONTAINERID_);
            if (isCallBack)
            {
                // Mono 的 GridView.Render 直接呈现表格,不经过 RenderChildren
                PrepareControlHierarchy();
                RenderChildren(writer);
                return;
            }
            base.Render(writer);
        }

        protected override void RenderChildren(HtmlTextWriter writer)
        {
            // During another grid's callback this grid writes nothing. During its own callback
            // RenderHtml takes over and ends the response.
            if (isCallBack)
            {
                if (isThisCallBack)
                    RenderHtml(writer);
            }
            else
                base.RenderChildren(writer);
        }

        public override void RenderControl(HtmlTextWriter writer)
        {            
            base.RenderControl(writer);
            // The hidden state field follows the grid on ordinary requests, and a fixed HTML
            // comment line follows it in every case.
            if (!isCallBack && aVState != null)
                aVState.RenderControl(writer);
            new LiteralControl(Environment.NewLine + "<!-- Copyright (C) TwfGridView 2014 -->").RenderControl(writer);
        }

        #endregion

        #region TwfGridView属性
        [
        Description("是否将为零‘0’的数据显示为空格"),
        Browsable(true)
        ]
        public bool Zero2Blank
        {
            get { return _Zero2Blank; }
            set { _Zero2Blank = value; }
        }

        /// <summary>
        /// Read by TransferFormState and by OnPreRender, which sets allVsKeep on the client object.
        /// </summary>
        [
        Description("是否需要在无刷新操作中维护全部的控件状态"),
        Browsable(true)
        ]
        public bool AjaxViewState
        {
            get { return _AjaxViewState; }
            set { _AjaxViewState = value; }
        }

        /// <summary>
        /// When false, jQuery is not registered and the page must include it before the grid script
        /// runs.
        /// </summary>
        [
        Description("是否在控件内加载jQuery框架,如果禁用,则必须手动在外部引入"),
        Browsable(true)
        ]
        public bool jQuerySupport
        {
            get { return _jQuerySupport; }
            set { _jQuerySupport = value; }
        }

        /// <summary>
        /// An empty or null message leaves out the client loadMsg setting.
        /// </summary>
        [
        Description("等待加载完成的提示信息"),
        Browsable(true)
        ]
        public string LoadMsg
        {
            get { return _LoadMsg; }
            set { _LoadMsg = value; }
        }

        [
        Description("客户端异常事件"),
        Browsable(true)
        ]
        public string OnClientError
        {
            get { return _OnClientError; }
            set { _OnClientError = value; }
        }

        [
        Description("当前获得焦点的行背景"),
        TypeConverter(typeof(WebColorConverter)),
        Browsable(true),
        PersistenceMode(PersistenceMode.Attribute)
        ]
        public Color FocusBgColor
        {
            get { return _FocusBgColor; }
            set { _FocusBgColor = value; }
        }

        /// <summary>
        /// Get-only. Inner-property persistence lets page markup fill the settings object that the
        /// constructor created.
        /// </summary>
        [
        Description("扩展分页设置"),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverter(typeof(ExpandableObjectConverter))
        ]
        public EPagerStyle EPagerSetting
        {
            get { return _EPagerSetting; }
        }

        [
        Description("扩展排序设置"),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverter(typeof(ExpandableObjectConverter))
        ]
        public ESortStyle ESortSetting
        {
            get { return _ESortSetting; }
        }

        #endregion

        #region TwfGridView事件
        ///<summary>
        ///如果ICollection接口数据源绑定不使用<see cref="DataBind(int,int)"/>重载方法DataBind(int,int),则分页需要订阅该事件
        ///<para>当分页中的任意情形发生时,需要用户载入当前页的数据,比如ICollection接口数据源绑定,IEnumerable接口数据源绑定</para>
        ///<para>用户负责在处理程序中载入当前页索引数据</para>
        ///<para>在处理程序中返回待载入当前页索引，比如ICollection接口数据源绑定可以：((object[])this.DataSource)[ePage.NewPageIndex]</para>
        ///<para>本事件可以在TwfGridView未定义数据项时,方便的创建自动数据绑定列</para>
        ///<para>重载方法DataBind(int,int)指定第一个参数待载入的当前数据源索引,指定第二个参数的总记录数</para>
        ///<para>数据源可以声明IListSource接口,IEnumerable接口,ITwfRecordCount接口或[ICollection接口]</para>
        ///<para>当数据源直接声明IListSource接口(通常为DataTable)和IEnumerable接口(通常为List&lt;T&gt;)时,可以不指定记录的总数</para>
        ///<para>当使用ICollection接口时,比如object[],总记录数就是当前数据源绑定TwfGridView.DataSource时指定的数量,然而后台分页却仅按Collection含有的记录数定位分页导航主体</para>
        /// </summary>
        [Description("分页排序事件"), Browsable(true)]
        public event TwfPageSortHandler PageSorting
        {
            // Stored in the Events list under this instance's key, and raised by OnPageSorting.
            add { this.Events.AddHandler(pageSortingKey, value); }
            remove { this.Events.RemoveHandler(pageSortingKey, value); }
        }

        /// <summary>
        /// Obsolete with error set to true, so code that subscribes to it fails to compile; paging
        /// and sorting come through PageSorting.
        /// </summary>
        [Obsolete("已经过时的事件,请使用PageSorting事件代替",true),EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
        public new event GridViewSortEventHandler Sorting
        {
            add
            {
                sortingHandler += value;
            }
            remove
            {
                sortingHandler -= value;
            }
        }

        [Obsolete("已经过时的事件,请使用PageSorting事件代替", true), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event GridViewPageEventHandler PageIndexChanging
        {
            add
            {
                pageIndexChangingHandler += value;
            }
            remove
            {
                pageIndexChangingHandler -= value;
            }
        }

        /// <summary>
        /// 自定义控件事件:<see cref="OnCreateGenericControls"/>
        /// </summary>
        [Description("自定义分页栏事件"), Browsable(true)]
        public event TwfCreateGenControlHandler CreateGenericControls
        {
            add { this.Events.AddHandler(createGenericControlsKey, value); }
            remove { this.Events.RemoveHandler(createGenericControlsKey, value); }
        }

        #endregion

        #region 屏蔽GridView属性

        /// <summary>
        /// 重写属性TagKey.默认为Div
        /// </summary>
        protected sealed override HtmlTextWriterTag TagKey
        {
            // Sealed to Div, so the outer element is a div rather than a table, and the id added
            // in Render lands on it.
            get { return HtmlTextWriterTag.Div; }
        }
        #endregion

        #region 私有字段声明
        /// <summary>
        /// Key objects used with the Events list. Each instance creates its own, and the add,
        /// remove and raise paths all use the same instance's key.
        /// </summary>
        private object createGenericControlsKey = new object();
        private object pageSortingKey = new object();
        private GridViewSortEventHandler sortingHandler;
        private GridViewPageEventHandler pageIndexChangingHandler;
        #endregion
    }
}

/*
 * Drives the site through Browser sessions against the one Site fixture: a session signed in as
 * admin adds codes and supervisors, other sessions sign in as those supervisors, and each step is
 * checked by the alert script, the redirect Location or the text of a control. Rows with past
 * dates that the pages cannot make are inserted straight into the database with site.Sql. All
 * tests share that database, so each uses its own codes, user names and stores, and counts the
 * others can change are read from the page instead of assumed.
 */
namespace Identifying.Tests;

public class JobTests(Site site) : IClassFixture<Site>
{
    const string Admin = "admin", AdminPass = "admin";
    /// <summary>
    /// Formatted as the pages show add and use dates, as the assertions on lb_fAddDate and
    /// lb_fInvalidDate require.
    /// </summary>
    static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd");

    /// <summary>
    /// Signs in as admin and checks the redirect to the head workspace; the returned Browser keeps
    /// that session for later requests.
    /// </summary>
    static async Task<Browser> Head()
    {
        var b = new Browser();
        Assert.Equal("/manager/manager-head.aspx", await b.SignIn(Admin, AdminPass));
        return b;
    }

    /// <summary>
    /// Only the code varies; the default alert is the success message, and passing another alert
    /// checks a refusal instead.
    /// </summary>
    static async Task AddCode(Browser b, string code, string alert = "添加成功!")
    {
        await b.Get("manager/formmanage/add.aspx");
        await b.Post(("tb_fCode", code), ("tb_fName", "双人套餐"), ("tb_fPrice", "99"), ("tb_fCName", "张三"), ("tb_fCPhone", "13800000000"), ("bt_ok", "添加"));
        Assert.Contains($"alert('{alert}')", b.Html);
    }

    static async Task AddUser(Browser b, string name, string pass, string sName, string alert = "操作成功!")
    {
        await b.Get("manager/adduser.aspx");
        await b.Post(("tb_uName", name), ("tb_uPass", pass), ("tb_uSName", sName), ("bt_ok", "确定"));
        Assert.Contains($"alert('{alert}')", b.Html);
    }

    /// <summary>
    /// The GET comes first so the Post carries that page's hidden fields and goes to its address.
    /// </summary>
    static async Task Search(Browser b, string code)
    {
        await b.Get("manager/formmanage/search.aspx");
        await b.Post(("tb_fCode", code), ("bt_search", "查询"));
    }

    /// <summary>
    /// Dates are given as unpadded year-month-day and split into the six boxes, so "2019-1-1" gives
    /// tb_startY 2019, tb_startM 1, tb_startD 1; extra fields such as a checkbox go before the
    /// button. It posts to the page last loaded, so a list page must be fetched first.
    /// </summary>
    static Task Range(Browser b, string start, string end, params (string, string)[] more)
    {
        var (s, e) = (start.Split('-'), end.Split('-'));
        return b.Post([("tb_startY", s[0]), ("tb_startM", s[1]), ("tb_startD", s[2]), ("tb_endY", e[0]), ("tb_endM", e[1]), ("tb_endD", e[2]), .. more, ("bt_search", "搜索")]);
    }

    [Fact]
    public async Task SignInSendsEachRoleToItsWorkspace()
    {
        // A supervisor made by admin lands in the local workspace, not the head one.
        await AddUser(await Head(), "roles", "p1", "一号店");
        Assert.Equal("/manager/manager-local.aspx", await new Browser().SignIn("roles", "p1"));
    }

    [Fact]
    public async Task SignInRefusesEmptyFieldsAndWrongPasswordsAndClears()
    {
        var b = new Browser();
        // Empty name, empty password, wrong password and unknown user each stay on the page (no
        // Location) with their own alert.
        foreach (var (name, pass, alert) in new[] { ("", "x", "请输入用户名!"), (Admin, "", "请输入密码!"), (Admin, "wrong", "登录失败!"), ("nobody", "x", "登录失败!") })
        {
            Assert.Equal("", await b.SignIn(name, pass));
            Assert.Contains($"alert('{alert}')", b.Html);
        }
        // The clear button empties the name box even though a name was posted with it.
        await b.Post(("tb_UserName", Admin), ("tb_PassWord", AdminPass), ("bt_del", "清空"));
        Assert.Equal("", b.Text("tb_UserName"));
    }

    [Fact]
    public async Task SignOutClearsTheSession()
    {
        var b = await Head();
        await b.Get("manager/top.aspx");
        // With a session the page renders instead of redirecting; after the exit link the same
        // page sends the browser to sign in.
        Assert.Equal("", b.Location);
        await b.Get("index.aspx?flag=exit");
        await b.Get("manager/top.aspx");
        Assert.Equal("/index.aspx", b.Location);
    }

    [Fact]
    public async Task WorkspaceShowsTopMenuAndMainAndNeedsASession()
    {
        var b = await Head();
        await b.Get("manager/manager-head.aspx");
        foreach (var part in new[] { "top.aspx", "left-head.aspx", "index.aspx" }) Assert.Contains($"src=\"{part}\"", b.Html);
        await b.Get("manager/top.aspx");
        // The label shows the user name, two spaces, then the role or store name.
        Assert.Equal(("admin  总管理员", "utf-8"), (b.Text("lb_opera"), b.Charset));
        await b.Get("manager/left-head.aspx");
        Assert.Contains("formmanage/form-list.aspx", b.Html);
        Assert.Contains("../index.aspx?flag=exit", b.Html);

        // A Browser that never signed in is sent back to the sign-in page from each workspace
        // page.
        var stranger = new Browser();
        foreach (var page in new[] { "manager/manager-head.aspx", "manager/manager-local.aspx", "manager/index.aspx", "manager/formmanage/add.aspx", "manager/usermanager.aspx" })
        {
            await stranger.Get(page);
            Assert.Equal("/index.aspx", stranger.Location);
        }
    }

    [Fact]
    public async Task AddCodeStoresItUnusedAndRefusesItTwice()
    {
        var b = await Head();
        await AddCode(b, "ADD-001");
        // A successful add empties the code box for the next entry.
        Assert.Equal("", b.Text("tb_fCode"));
        await AddCode(b, "ADD-001", "当前验证码已被使用!");
        await Search(b, "ADD-001");
        // A new code is unused, dated today, and shows "---" for the use date and the store.
        Assert.Equal(("未使用", Today, "---", "---"), (b.Text("lb_fState"), b.Text("lb_fAddDate"), b.Text("lb_fInvalidDate"), b.Text("lb_fLocal")));
    }

    [Fact]
    public async Task ListPagesTenCodesAPage()
    {
        var b = await Head();
        // Eleven codes guarantee at least two pages whatever the other tests added.
        for (int i = 0; i < 11; i++) await AddCode(b, $"LIST-{i:00}");
        await b.Get("manager/formmanage/form-list.aspx");
        // Pages are the count divided by ten rounded up, so a count of 23 gives (23 + 9) / 10 = 3
        // pages; each row has one delete link, so Rows counts rows.
        int count = int.Parse(b.Text("lb_DataCount")), pages = (count + 9) / 10;
        Assert.Equal((pages.ToString(), "1", 10), (b.Text("lb_PageCount"), b.Text("lb_PageNow"), b.Rows("del.aspx?fCode=")));
        Assert.Contains("form-list.aspx?Page=2", b.Html);
        await b.Get("manager/formmanage/form-list.aspx?Page=last");
        // The last page holds the remainder, for 23 codes 23 - 10 * 2 = 3 rows.
        Assert.Equal((pages.ToString(), count - 10 * (pages - 1)), (b.Text("lb_PageNow"), b.Rows("del.aspx?fCode=")));

        // managers signed in at the same time each get the whole list
        var heads = await Task.WhenAll(Enumerable.Range(0, 20).Select(_ => Head()));
        for (int round = 0; round < 3; round++)
        {
            await Task.WhenAll(heads.Select(h => h.Get("manager/formmanage/form-list.aspx")));
            Assert.All(heads, h => Assert.Equal(count.ToString(), h.Text("lb_DataCount")));
        }
    }

    [Fact]
    public async Task RangeFindsCodesByUseDateAndTheBoxKeepsOnlyUsedOnes()
    {
        // Two used rows and one unused row with use dates 2019-02-05, 2019-02-10 and 2019-04-01,
        // the last outside the range searched below.
        site.Sql("insert into formInfo values ('RANGE-used', 'a', '1', 'b', '1', '2019-01-01', '2019-02-05', '已使用', '一号店'), "
            + "('RANGE-unused', 'a', '1', 'b', '1', '2019-01-01', '2019-02-10', '未使用', '---'), ('RANGE-later', 'a', '1', 'b', '1', '2019-01-01', '2019-04-01', '已使用', '一号店')");
        var b = await Head();
        await b.Get("manager/formmanage/form-list.aspx");
        string all = b.Text("lb_DataCount");
        // With the box checked only the used code inside the range is listed; the exact lists
        // require that no other row has a use date in that range.
        await Range(b, "2019-1-1", "2019-3-31", ("cb_form", "on"));
        Assert.Equal(["RANGE-used"], Codes(b));
        await Range(b, "2019-1-1", "2019-3-31");
        Assert.Equal(["RANGE-used", "RANGE-unused"], Codes(b));
        // The back button empties the date boxes and shows the full count again.
        await b.Post(("bt_back", "返回"));
        Assert.Equal(("", all), (b.Text("tb_startY"), b.Text("lb_DataCount")));
    }

    [Fact]
    public async Task RangeRefusesBadDatesAndAStartAfterTheEnd()
    {
        var b = await Head();
        await b.Get("manager/formmanage/form-list.aspx");
        // Month 13 is refused as a bad date, before any comparison of start and end.
        await Range(b, "2019-13-1", "2019-3-31");
        Assert.Contains("alert('日期格式不正确!')", b.Html);
        await Range(b, "2019-3-1", "2019-2-1");
        Assert.Contains("alert('开始时间大于结束时间!')", b.Html);
    }

    /// <summary>
    /// One entry per fCode= link in page order, each value ending at a quote or an ampersand.
    /// </summary>
    static string[] Codes(Browser b) => System.Text.RegularExpressions.Regex.Matches(b.Html, "fCode=([^\"&]+)").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public async Task DeleteCodeRemovesItOnce()
    {
        var b = await Head();
        await AddCode(b, "DEL-001");
        // The bare address sends even the signed-in admin back to sign in; only the link as the
        // list renders it, with whatever follows the code, deletes.
        await b.Get("manager/formmanage/del.aspx?fCode=DEL-001");
        Assert.Equal("/index.aspx", b.Location);
        await b.Get("manager/formmanage/form-list.aspx?Page=last");
        string link = b.Link("del.aspx?fCode=DEL-001");
        await b.Get("manager/formmanage/" + link);
        Assert.Contains("alert('删除成功！');location.href='form-list.aspx'", b.Html);
        // Following the same link again fails, since the row is already gone.
        await b.Get("manager/formmanage/" + link);
        Assert.Contains("alert('删除失败！')", b.Html);
        await Search(b, "DEL-001");
        Assert.Contains("alert('没找到此团购码的团购信息!')", b.Html);
    }

    [Fact]
    public async Task SupervisorMarksACodeUsedAndSeesItInHisList()
    {
        var head = await Head();
        await AddCode(head, "USE-001");
        await AddUser(head, "marker", "p7", "七号店");
        var b = new Browser();
        await b.SignIn("marker", "p7");
        await Search(b, "USE-001");
        // Once a code is found, the search button turns into a back button.
        Assert.Equal(("未使用", "返回"), (b.Text("lb_fState"), b.Text("bt_search")));
        await b.Post(("bt_use", "使用"));
        Assert.Contains("alert('更改状态为已使用!')", b.Html);
        Assert.Equal(("已使用", Today, "七号店"), (b.Text("lb_fState"), b.Text("lb_fInvalidDate"), b.Text("lb_fLocal")));
        // Pressing it empties the code box and the state and restores the search button.
        await b.Post(("bt_search", "返回"));
        Assert.Equal(("", "", "查询"), (b.Text("tb_fCode"), b.Text("lb_fState"), b.Text("bt_search")));

        // An older use by the same store, so the local list has two rows, both of store 七号店, which
        // no other test uses.
        site.Sql("insert into formInfo values ('USE-old', 'a', '1', 'b', '1', '2018-01-01', '2018-02-05', '已使用', '七号店')");
        await b.Get("manager/formmanage/form-list-local.aspx");
        Assert.Equal(("2", ""), (b.Text("lb_DataCount"), b.Text("tb_startY")));
        Assert.Contains("<td>USE-001</td>", b.Html);
        await Range(b, "2019-1-1", "2019-3-31");
        Assert.Equal("0", b.Text("lb_DataCount"));
        await Range(b, "2018-1-1", "2018-3-31");
        // A range search keeps the entered year in its box, unlike the first load of the list.
        Assert.Equal(("1", "2018"), (b.Text("lb_DataCount"), b.Text("tb_startY")));
        Assert.Contains("<td>USE-old</td>", b.Html);
    }

    [Fact]
    public async Task SupervisorsAreAddedOnceAndListed()
    {
        var b = await Head();
        await AddUser(b, "supa", "pa", "甲店");
        await AddUser(b, "supb", "pb", "乙店");
        // The same name is refused even with another password and store.
        await AddUser(b, "supa", "pc", "丙店", "当前用户名已被使用!");
        await b.Get("manager/usermanager.aspx");
        Assert.Contains("<td>supa</td><td>pa</td><td>1</td><td>甲店</td>", b.Html);
        Assert.Contains("adduser.aspx?uName=supb", b.Html);
        Assert.Contains("formmanage/del.aspx?uName=supb", b.Html);
        // The head manager's own account is not in the supervisor list.
        Assert.DoesNotContain("<td>admin</td>", b.Html);

        var sup = new Browser();
        await sup.SignIn("supa", "pa");
        // A supervisor is sent to sign in from each page meant only for the head manager.
        foreach (var page in new[] { "manager/adduser.aspx?uName=admin", "manager/usermanager.aspx", "manager/formmanage/add.aspx", "manager/formmanage/form-list.aspx", "manager/formmanage/del.aspx?uName=supb" })
        {
            await sup.Get(page);
            Assert.Equal("/index.aspx", sup.Location);
        }
    }

    [Fact]
    public async Task EditSupervisorChangesPasswordAndName()
    {
        var b = await Head();
        await AddUser(b, "edited", "old", "旧店");
        await b.Get("manager/adduser.aspx?uName=edited");
        Assert.Equal(("edited", "old", "旧店"), (b.Text("tb_uName"), b.Text("tb_uPass"), b.Text("tb_uSName")));
        // The name box is disabled while editing, so the post below changes only password and
        // store.
        Assert.Contains("name=\"tb_uName\" disabled=\"disabled\"", b.Html);
        await b.Post(("tb_uPass", "new"), ("tb_uSName", "新店"), ("bt_ok", "确定"));
        Assert.Contains("alert('操作成功!')", b.Html);
        var sup = new Browser();
        // The old password stops working and the new one leads to the local workspace.
        Assert.Equal("", await sup.SignIn("edited", "old"));
        Assert.Equal("/manager/manager-local.aspx", await sup.SignIn("edited", "new"));
        await sup.Get("manager/top.aspx");
        Assert.Equal("edited  新店", sup.Text("lb_opera"));
    }

    [Fact]
    public async Task DeleteSupervisorEndsHisSignIn()
    {
        var b = await Head();
        await AddUser(b, "deleted", "p", "店");
        // As with codes, the bare delete address redirects; the link from the last page of the
        // list does the deletion.
        await b.Get("manager/formmanage/del.aspx?uName=deleted");
        Assert.Equal("/index.aspx", b.Location);
        await b.Get("manager/usermanager.aspx?Page=last");
        await b.Get("manager/" + b.Link("formmanage/del.aspx?uName=deleted"));
        Assert.Contains("alert('删除成功！');location.href='../usermanager.aspx'", b.Html);
        // A deleted supervisor can no longer sign in.
        Assert.Equal("", await new Browser().SignIn("deleted", "p"));
    }

    [Fact]
    public async Task ChangePasswordNeedsTheOldOne()
    {
        await AddUser(await Head(), "changer", "old", "店");
        var b = new Browser();
        await b.SignIn("changer", "old");
        await b.Get("manager/editpass.aspx");
        // A wrong old password is refused even when new and repeated passwords match.
        await b.Post(("tb_oldpass", "wrong"), ("tb_newpass", "new"), ("tb_repass", "new"), ("bt_ok", "确定"));
        Assert.Contains("alert('旧密码于原密码不相同!')", b.Html);
        await b.Post(("tb_oldpass", "old"), ("tb_newpass", "new"), ("tb_repass", "new"), ("bt_ok", "确定"));
        Assert.Contains("alert('修改成功!')", b.Html);
        Assert.Equal("/manager/manager-local.aspx", await new Browser().SignIn("changer", "new"));
    }
}

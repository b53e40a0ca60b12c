/*
 * Static data-access helper for a Web Forms app that works on two SQL Server tables: userInfo
 * holds accounts and formInfo holds coded forms. Every public method follows the same path:
 * getConn supplies the calling thread's cached SqlConnection, a parameterized SqlCommand runs, and
 * close() in the finally block closes that connection and any reader left in mSdr. Because mConn
 * and mSdr are per-thread statics, a method must finish before the same thread starts another one;
 * nested calls would share, and then close, the same connection and reader. The two pageRepeater
 * overloads load a whole result set into a DataSet and push a 10-row page, counts and navigation
 * links into controls supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data;
using System.Configuration;
using System.Web.UI.WebControls;

namespace Identifying.tools
{
    /// <summary>
    /// 数据库连接及操作
    /// </summary>
    public class ConnectionController
    {
        /// <summary>
        /// Read once, when the class is first used, and shared by every thread; each per-thread
        /// connection is built from this same string.
        /// </summary>
        private static string connStr = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"];
        /// <summary>
        /// ThreadStatic gives each thread its own connection. A ThreadStatic initializer runs only
        /// on the thread that initializes the type, and other threads see the default value, but
        /// that value is null here as well, so every thread starts with no connection.
        /// </summary>
        [ThreadStatic]
        private static SqlConnection mConn = null;
        /// <summary>
        /// Holds the reader opened by the query methods so that close() can shut it; a thread keeps
        /// at most one reader here, and each new query overwrites the field.
        /// </summary>
        [ThreadStatic]
        private static SqlDataReader mSdr = null;

        /// <summary>
        /// 获取连接
        /// </summary>
        private static SqlConnection getConn()
        {
            // Created lazily once per thread. close() does not replace the object, so later calls
            // reuse and reopen this same SqlConnection.
            if (mConn == null) mConn = new SqlConnection(connStr);

            return mConn;

        }

        /// <summary>
        /// 开启连接
        /// </summary>
        private static void openConn()
        {
            // Relies on getConn having run first, which every method does by calling it inside the
            // SqlCommand constructor; without that, mConn could be null. Only a Closed connection
            // is opened, so an open one is reused as it is.
            if (mConn.State == ConnectionState.Closed) { mConn.Open(); }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        private static void close()
        {
            // The null and IsClosed checks let close() run safely after an early failure, or when
            // mSdr still holds a reader that an earlier call already closed, as happens in the
            // delete and update methods.
            if (mConn != null && mConn.State != ConnectionState.Closed) { mConn.Close(); }
            if (mSdr != null && !mSdr.IsClosed) { mSdr.Close(); }
        }

        #region 查询操作

        /// <summary>
        /// 登录操作
        /// </summary>
        public static int login(string userName, string userPass)
        {
            // 2 is returned when the user is missing or the password does not match; it differs
            // from LOGIN_HEAD (0) and LOGIN_LOCAL (1) in Constants, so callers can tell a failed
            // login apart from both roles.
            int power = 2;
            try
            {
                String sqlCmd = "select top 1 uPass,uPower,uSName from userInfo where uName =@uName";
                SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@uName", userName ?? "");
                openConn();
                mSdr = mCmd.ExecuteReader();
                // && short-circuits, so uPass is read only when a row exists; the check is an
                // exact, case-sensitive string equality with the stored value.
                if (mSdr.Read() && mSdr["uPass"].ToString() == userPass)
                {
                    // uPower goes through ToString before conversion, so a NULL column becomes ""
                    // and Convert.ToInt32 throws a FormatException. That exception propagates
                    // after close() runs.
                    power = Convert.ToInt32(mSdr["uPower"].ToString());
                    return power;
                }
                return power;
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged; the finally block still closes the connection
                // and the reader first.
                throw;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// 获取特定的工作人员姓名
        /// </summary>
        public static string getSName(string loginName)
        {
            // Stays null when no row matches, so callers must handle a null name.
            string name = null;
            try
            {
                String sqlCmd = "select top 1 uSName from userInfo where uName =@uName";
                SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@uName", loginName ?? "");
                openConn();
                mSdr = mCmd.ExecuteReader();
                if (mSdr.Read())
                {
                    name = mSdr["uSName"].ToString();
                }
                return name;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// 分页显示数据
        /// </summary>
        public static void pageRepeater(Repeater mRepeater, int pageNow, Label lb_dataCount, Label lb_pageCount, HyperLink hl_first, HyperLink hl_last, HyperLink hl_p, HyperLink hl_n, string path, Label lb_pageNow)
        {
            try 
	        {	        
                //Command
                String sqlCmd = "select fCode,fName,fPrice,fCName,fCPhone,fAddDate,fInvalidDate,fState,fLocal from formInfo";
                // SqlDataAdapter.Fill opens a closed connection itself and returns it to the
                // closed state, which is why openConn is not called here. The whole table is
                // loaded, and paging happens in memory.
                SqlDataAdapter sda = new SqlDataAdapter(sqlCmd, getConn());            
                DataSet ds = new DataSet();
                sda.Fill(ds);

                //分页操作
                PagedDataSource pds = new PagedDataSource();
                pds.DataSource = ds.Tables[0].DefaultView;
                pds.AllowPaging = true;
                pds.PageSize = 10;

                lb_dataCount.Text = pds.DataSourceCount.ToString();
                // Page count is the ceiling of rows divided by 10, which must match PageSize. For
                // example, 25 rows gives 25 % 10 = 5, so 25 / 10 + 1 = 3 pages, and 30 rows gives
                // exactly 3.
                lb_pageCount.Text = (pds.DataSourceCount % 10 == 0 ? (pds.DataSourceCount / 10) : (pds.DataSourceCount / 10 + 1)).ToString();

                // pageNow is 1-based. The value -1 asks for the last page, taken from the count
                // just computed: with 3 pages the index becomes 2.
                if (pageNow != -1)
                {
                    pds.CurrentPageIndex = pageNow - 1;
                }
                else
                {
                    pds.CurrentPageIndex = Convert.ToInt32(lb_pageCount.Text) - 1;
                }

                // The label shows the 1-based page number, and the link URLs below are parsed back
                // out of this label.
                lb_pageNow.Text = (pds.CurrentPageIndex + 1).ToString();

                if (!pds.IsFirstPage)
                {
                    hl_first.Enabled = true;
                    // For page 2 this gives "path?Page=1". Only Enabled is set on hl_first, and
                    // hl_p keeps whatever URL it already had when the current page is the first
                    // one.
                    hl_p.NavigateUrl = path + "?Page=" + Convert.ToString(Convert.ToInt32(lb_pageNow.Text) - 1);
                }
                else
                {
                    hl_first.Enabled = false;
                }

                if (!pds.IsLastPage)
                {
                    hl_last.Enabled = true;
                    // For page 2 this gives "path?Page=3"; on the last page hl_n's URL is left
                    // unchanged and hl_last is disabled.
                    hl_n.NavigateUrl = path + "?Page=" + Convert.ToString(Convert.ToInt32(lb_pageNow.Text) + 1);
                }
                else
                {
                    hl_last.Enabled = false;
                }

                // Binding the PagedDataSource rather than the DataSet limits the repeater to the
                // current page's rows.
                mRepeater.DataSource = pds;
                mRepeater.DataBind();
	        }
	        catch{
                throw;
	        }
            finally
	        {
                close();
	        }
        }

        /// <summary>
        /// 分页显示数据
        /// </summary>
        public static void pageRepeater(Repeater mRepeater, int pageNow, Label lb_dataCount, Label lb_pageCount, HyperLink hl_first, HyperLink hl_last, HyperLink hl_p, HyperLink hl_n, string path, Label lb_pageNow ,string sqlCmd)
        {
            // Same paging logic as the overload above, but the caller supplies the full SQL text,
            // which runs exactly as given; only the first result table is paged.
            try
            {
                //Command
                SqlDataAdapter sda = new SqlDataAdapter(sqlCmd, getConn());
                DataSet ds = new DataSet();
                sda.Fill(ds);

                //分页操作
                PagedDataSource pds = new PagedDataSource();
                // Only Tables[0] is used, so any further result sets returned by sqlCmd are
                // ignored.
                pds.DataSource = ds.Tables[0].DefaultView;
                pds.AllowPaging = true;
                pds.PageSize = 10;

                lb_dataCount.Text = pds.DataSourceCount.ToString();
                lb_pageCount.Text = (pds.DataSourceCount % 10 == 0 ? (pds.DataSourceCount / 10) : (pds.DataSourceCount / 10 + 1)).ToString();

                if (pageNow != -1)
                {
                    pds.CurrentPageIndex = pageNow - 1;
                }
                else
                {
                    pds.CurrentPageIndex = Convert.ToInt32(lb_pageCount.Text) - 1;
                }

                lb_pageNow.Text = (pds.CurrentPageIndex + 1).ToString();

                if (!pds.IsFirstPage)
                {
                    hl_first.Enabled = true;
                    hl_p.NavigateUrl = path + "?Page=" + Convert.ToString(Convert.ToInt32(lb_pageNow.Text) - 1);
                }
                else
                {
                    hl_first.Enabled = false;
                }

                if (!pds.IsLastPage)
                {
                    hl_last.Enabled = true;
                    hl_n.NavigateUrl = path + "?Page=" + Convert.ToString(Convert.ToInt32(lb_pageNow.Text) + 1);
                }
                else
                {
                    hl_last.Enabled = false;
                }

                mRepeater.DataSource = pds;
                mRepeater.DataBind();
            }
            catch
            {
                throw;
            }
            finally
            {
                close();
            }
        }

        #endregion 查询操作

        #region 删除操作

        /// <summary>
        /// 删除表单
        /// </summary>
        public static int delForm(string fcode)
        {
            // Returns the number of rows deleted, which is 0 when no form has that code. A null
            // code becomes "" and so matches only rows with an empty code.
            try
            {
                SqlCommand mCmd = new SqlCommand("delete from formInfo where fCode=@fCode", getConn());
                mCmd.Parameters.AddWithValue("@fCode", fcode ?? "");
                openConn();
                return mCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        public static int delUser(string uName)
        {
            // Returns the number of deleted rows. Every row whose uName matches is removed, so
            // duplicate names are all deleted together.
            try
            {
                SqlCommand mCmd = new SqlCommand("delete from userInfo where uName=@uName", getConn());
                mCmd.Parameters.AddWithValue("@uName", uName ?? "");
                openConn();
                return mCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                close();
            }
        }

        #endregion 删除操作

        #region 增加操作

        /// <summary>
        /// 增加鉴定表
        /// </summary>
        public static int insertForm(string fCode, string fName, string fPrice, string fCName, string fCPhone)
        {
            try
            {
                // The add date is today's server date as yyyy-MM-dd text, built into the SQL
                // string. fInvalidDate and fLocal start as '---' and the state starts as the
                // initial literal; useCode later overwrites all three.
                String sqlCmd = "insert into formInfo(fCode,fName,fPrice,fCName,fCPhone,fAddDate,fInvalidDate,fState,fLocal) values (@fCode,@fName,@fPrice,@fCName,@fCPhone,'" + DateTime.Now.ToString("yyyy-MM-dd") + "','---','未使用','---')";
                SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@fCode", fCode ?? "");
                mCmd.Parameters.AddWithValue("@fName", fName ?? "");
                mCmd.Parameters.AddWithValue("@fPrice", fPrice ?? "");
                mCmd.Parameters.AddWithValue("@fCName", fCName ?? "");
                mCmd.Parameters.AddWithValue("@fCPhone", fCPhone ?? "");
                openConn();
                return mCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// 新增工作人员
        /// </summary>
        public static int insertUser(string uName, string uPass, string uSName)
        {
            try
            {
                // New users always get uPower '1', which login converts to 1, the value of
                // Constants.LOGIN_LOCAL.
                String sqlCmd = "insert into userInfo (uName,uPass,uSName,uPower) values (@uName,@uPass,@uSName,'1')";
                SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@uName", uName ?? "");
                mCmd.Parameters.AddWithValue("@uPass", uPass ?? "");
                mCmd.Parameters.AddWithValue("@uSName", uSName ?? "");
                openConn();
                return mCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                close();
            }
        }

        #endregion 增加操作

        #region 判断操作

        /// <summary>
        /// 判断用户名是否存在
        /// </summary>
        public static bool checkUName(string uName)
        {
            try
            {
                bool result = false;
                String sqlCmd = "select top 1 uName from userInfo where uName =@uName";
                SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@uName", uName ?? "");
                openConn();
                mSdr = mCmd.ExecuteReader();
                // The result is inverted: true means no row has this name, so the name is still
                // available.
                if (!mSdr.Read())
                {
                    result = true;
                }
                
                return result;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// 判断编码是否存在
        /// </summary>
        public static bool checkCode(string fCode)
        {
            try
            {
                bool result = false;
                String sqlCmd = "select top 1 fCode from formInfo where fCode =@fCode";
                SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@fCode", fCode ?? "");
                openConn();
                mSdr = mCmd.ExecuteReader();
                // As in checkUName, true means the code is not yet in formInfo and can be used for
                // a new form.
                if (!mSdr.Read())
                {
                    result = true;
                }

                return result;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// 判断口令是否正确
        /// </summary>
        public static bool checkPass(string name, string pass)
        {
            try
            {
                bool result = false;
                String sqlCmd = "select top 1 uPass from userInfo where uName =@uName";
                SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@uName", name ?? "");
                openConn();
                mSdr = mCmd.ExecuteReader();
                // Same exact string comparison as login; false covers both an unknown name and a
                // wrong password.
                if (mSdr.Read() && mSdr["uPass"].ToString() == pass)
                {
                    result = true;
                }

                return result;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// 修改口令操作
        /// </summary>
        public static bool editPass(string name, string pass)
        {
            bool result = false;
            try 
	        {	        
                string sqlCmd = "update userInfo set uPass=@uPass where uName=@uName";
                SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@uPass", pass ?? "");
                mCmd.Parameters.AddWithValue("@uName", name ?? "");
                openConn();
                // True only when at least one row was updated, so an unknown name gives false. If
                // several rows share the name, all of them get the new password.
                if(mCmd.ExecuteNonQuery() > 0){
                    result = true;
                }
                return result;
	        }
	        catch{ 
                throw;
	        }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// 修改用户操作
        /// </summary>
        public static bool alterUser(string name, string pass,string sName)
        {
            bool result = false;
            try
            {
                string sqlCmd = "update userInfo set uPass=@uPass,uSName=@uSName where uName=@uName";
                SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@uPass", pass ?? "");
                mCmd.Parameters.AddWithValue("@uSName", sName ?? "");
                mCmd.Parameters.AddWithValue("@uName", name ?? "");
                openConn();
                // Updates the password and the display name together; true only if some row
                // matched uName.
                if (mCmd.ExecuteNonQuery() > 0)
                {
                    result = true;
                }
                return result;
            }
            catch
            {
                throw;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        public static Dictionary<string,string> search(string fCode)
        {
            // Stays null when no form has the code; otherwise the keys are exactly the selected
            // column names.
            Dictionary<string, string> dic = null;
            try 
	        {	        
                String sqlCmd = "select fCode,fName,fPrice,fCName,fCPhone,fAddDate,fInvalidDate,fState,fLocal from formInfo where fCode=@fCode";
                 SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@fCode", fCode ?? "");
                openConn();
                mSdr = mCmd.ExecuteReader();
                if (mSdr.Read())
                {
                    dic = new Dictionary<string, string>();
                    // Only the first row is read. A DBNull column turns into "" through ToString,
                    // so callers cannot tell NULL apart from an empty value.
                    dic.Add("fCode", mSdr["fCode"].ToString());
                    dic.Add("fName", mSdr["fName"].ToString());
                    dic.Add("fPrice", mSdr["fPrice"].ToString());
                    dic.Add("fCName", mSdr["fCName"].ToString());
                    dic.Add("fCPhone", mSdr["fCPhone"].ToString());
                    dic.Add("fAddDate", mSdr["fAddDate"].ToString());
                    dic.Add("fInvalidDate", mSdr["fInvalidDate"].ToString());
                    dic.Add("fState", mSdr["fState"].ToString());
                    dic.Add("fLocal", mSdr["fLocal"].ToString());
                }

                return dic;
	        }
	        catch 
	        {
                throw;
	        }
            finally
	        {
                close();
	        }
        }

        /// <summary>
        /// 编辑用户
        /// </summary>
        public static Dictionary<string,string> searchUser(string name)
        {
            Dictionary<string, string> dic = null;
            try
            {
                String sqlCmd = "select uName,uPass,uSName from userInfo where uName=@uName";
                 SqlCommand mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@uName", name ?? "");
                openConn();
                mSdr = mCmd.ExecuteReader();
                if (mSdr.Read())
                {
                    // Built only when a row exists, and it includes the stored password next to
                    // the login and display names.
                    dic = new Dictionary<string, string>();
                    dic.Add("uName", mSdr["uName"].ToString());
                    dic.Add("uPass", mSdr["uPass"].ToString());
                    dic.Add("uSName", mSdr["uSName"].ToString());
                }

                return dic;
            }
            catch
            {
                throw;
            }
            finally
            {
                close();
            }
        }
        /// <summary>
        /// Marks a form code as used at a given location; returns true when at least one formInfo
        /// row was updated.
        /// </summary>
        public static bool useCode(string fCode, string fLocal)
        {
            bool result = false;
            try
            {
               
                // Writes today's date into fInvalidDate, sets the state to the used literal and
                // stores fLocal. The previous state is not checked, so calling this again
                // overwrites the date and location.
                string sqlCmd = "update formInfo set fInvalidDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',fState='已使用',fLocal=@fLocal  where fCode=@fCode";
                SqlCommand  mCmd = new SqlCommand(sqlCmd, getConn());
                mCmd.Parameters.AddWithValue("@fLocal", fLocal ?? "");
                mCmd.Parameters.AddWithValue("@fCode", fCode ?? "");
                openConn();
                // A code that is not in formInfo updates no rows, so the method returns false.
                if (mCmd.ExecuteNonQuery() > 0)
                {
                    result = true;
                }
                return result;
            }
            catch
            {
                throw;
            }
            finally
            {
                close();
            }
        }
        #endregion 判断操作
    }
}

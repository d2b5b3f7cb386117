/*
 * Wraps one OLE DB connection so SQL text can be run against it. getRecords runs a query and
 * copies every row into an ArrayList of field strings, and insDel runs a modifying statement and
 * returns how many rows it affected. Both methods open the shared connection themselves and close
 * it in a finally block, so the connection must be closed when either is called. Failures are
 * shown in a message box instead of being thrown, so callers get back an empty or partial list, or
 * 0.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;

namespace _484_robotic
{
    /// <summary>
    /// One connection object is kept for the instance's lifetime and reused by every call.
    /// </summary>
    public class accessDB
    {
        //命名空间封装连接
        private OleDbConnection myOleDbConnection;
        //构造方法，对myOleDbConnection进行初始化
        public accessDB(String connectionString)
        {
            // The connection is only created here; it stays closed until one of the methods opens
            // it.
            myOleDbConnection=new OleDbConnection(connectionString);
        }
        //SQL查询
        //传回一个ArrayList而不是DataSet
        public ArrayList getRecords(String seleQuery)
        {
            //初始化返回值
            ArrayList back_ArrayList = new ArrayList();

            //存储记录的字段个数
            int fieldCount=0;
            //OleDbDataReader，用于SQL查询
            OleDbDataReader myReader=null;
            //OleDbCommand命令封装连接
            OleDbCommand myCommand=null;
            // Each row becomes its own ArrayList of strings, so 2 rows of 3 columns give a list of
            // 2 lists of 3 strings each; database nulls become empty strings through ToString. If
            // reading fails partway, rows already added are still returned.
            try   
            {
                //创建myCommand
                myCommand=myOleDbConnection.CreateCommand();
                //设置执行的SQL语句
                myCommand.CommandText=seleQuery;
                
                //打开连接
                myOleDbConnection.Open();
                
                //执行ExecuteReader查询
                myReader=myCommand.ExecuteReader();
                //获得字段个数
                fieldCount=myReader.FieldCount;
                //遍历所有的记录
                while(myReader.Read())   
                {
                    //创建当前记录的空的ArrayList
                    ArrayList currentRecord=new ArrayList();
                    //遍历记录的字段
                    for(int i=0;i<fieldCount;i++)   
                    {
                        //逐一添加到结果中
                        currentRecord.Add(myReader[i].ToString());
                    }
                    //添加到返回值中
                    back_ArrayList.Add(currentRecord);
                }
                // The reader is closed on the success path, before the finally block closes the
                // connection.
                myReader.Close();
            }   
                // 抛出异常，将异常信息是示在屏幕上。

            catch(Exception ee)  
            {
                //显示SQL语句失败标志
                MessageBox.Show(ee.ToString());//Failed to execute Sql inquiry statement.
            }
                // 当该方法完成之后，关闭数据库的连接。
            finally  
            {
                //关闭OleDbConnection
                myOleDbConnection.Close();
            }
            //返回
            return back_ArrayList;
        }
        //SQL add and delete 
        public int insDel(String sqlQuery)    
        {
            /*********************************************
             *该方法的作用是把param所指向的SQL语句的性质是修改或增加，完成数据库的修改或增加。
             *如果修改成功，该方法返回受影响的记录数。
             *如果修改失败或者数据库连接失败，方法返回0。
             **********************************************/
            //声明变量back_int，用于存储返回值。
            int back_int=0;
            // A failure and a statement that touches no rows both return 0, so the caller cannot
            // tell them apart.
            try   
            {
                //新建一个OleDbCommand对象。它是指向数据库的一个命令。
                OleDbCommand myOleDbCommand = myOleDbConnection.CreateCommand();
                //为myOleDbCommand指定执行param所指向SQL语句
                myOleDbCommand.CommandText=sqlQuery;
                
                //与数据库进行连接
                myOleDbConnection.Open();
                
                //执行该myOleDbCommand，命令返回值返回到back_int中
                back_int=myOleDbCommand.ExecuteNonQuery();
            }   
                // 抛出异常，将异常信息是示在屏幕上。
            catch(Exception ee)  
            {
                //输出param非法信息
                MessageBox.Show(ee.ToString());//SQL statement failed to execute
            }
                // 当该方法完成之后，关闭数据库的连接。
            finally  
            {
                //关闭myOleDbConnection
                myOleDbConnection.Close();
            }
            //返回back_int
            return back_int;
        }
    }
}

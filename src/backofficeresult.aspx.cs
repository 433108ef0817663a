using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Specialized;

using FT.PG.SendRequest;
using GenericDBManipulation;
using FT.GenericBL;

public class PaymentGateway_BackofficeResult : FT.BasePageUI, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlTextArea lblTransactionStatus;
    private DataFetcher df;
    private string strConnection;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request carries the posted XML from the payment server, so a postback
        // skips the insert and does not record the response twice.
        if (!IsPostBack)
        {
            try
            {
                //Retrieves data from form input collection
                NameValueCollection formFields = this.Request.Form;

                //Variable declaration
                StructGen objStructGen = new StructGen();
                string XML, strClientCode, strRefNo;

                //Fetches request message send from payment server
                XML = formFields["XML"];

                //Fetches reference number and client code from response xml from payment server
                strRefNo = objStructGen.GetAtrribute(XML, "RefrenceNo");
                strClientCode = objStructGen.GetAtrribute(XML, "ClientCode"); 


                //Inserts back office result into pg response table
                int recordsAffected = InsertBackOfficeResponse(strClientCode, strRefNo);
                // Zero is the success code from InsertBackOfficeResponse. On any other value, the
                // status text keeps whatever the insert set on failure.
                if (recordsAffected == 0)
                {
                    lblTransactionStatus.Value = "Transaction completed successfully";
                }


            }
            catch (Exception ex)
            {
                FT.LogWriter.WriteLog("PaymentGateway_BackofficeResult", "Page_Load", ex.ToString(), "PG");
                lblTransactionStatus.InnerText = ex.Message.ToString(); 
            }

        }
    }
    /// <summary>
    /// Inserts back office response into database 
    /// </summary>
    /// <param name="strClientCode"></param>
    /// <param name="strRefNo"></param>
    /// <returns>Database Execution Return Value as Int</returns>
    public int InsertBackOfficeResponse(string strClientCode, string strRefNo)
    {
        try
        {
            //Connection string fetched from data base config file
            strConnection = GenericConfigManager.PG_CONN_STRING;
            // A new fetcher is built on every call.
            df = new DataFetcher(strConnection);

            int recordsAffected = 0;
            string errorMessage = "";

            //Query to insert back office response
            string strQuery = "Exec stp_InsertBOPGResponse '" + EscapeSqlLiteral(strRefNo) + "','" + EscapeSqlLiteral(strClientCode) + "'";

            //Execute Query present in String StrQuery
            df.ExecuteReader(strQuery, ref recordsAffected, ref errorMessage);

            //RecordsAffected =0 for successful execution
            if (recordsAffected == 0)
            {
                FT.LogWriter.WriteLog("PaymentGateway_BackOfficeRequest", "InsertBackOfficeResponse", "Response record inserted into database successfully", "PG");
            }
            else//RecordsAffected =1 if error occured during execution
            {
                FT.LogWriter.WriteLog("PaymentGateway_BackOfficeRequest", "InsertBackOfficeResponse", "Error in inserting Response ", "PG");
            }
            return recordsAffected;
        }
        catch (Exception ex)
        {
            FT.LogWriter.WriteLog("PaymentGateway_BackofficeResult", "Page_Load", ex.ToString(), "PG");
            lblTransactionStatus.InnerText = ex.Message.ToString(); 
            // Returning 1 makes the caller treat the call as failed, so it never overwrites the
            // error text set just above.
            return 1;
        }

    }

    private static string EscapeSqlLiteral(string value)
    {
        // Doubling each single quote keeps the value inside its quoted literal, so O'Brien becomes
        // O''Brien. A null value stays null and concatenates into an empty literal ''.
        return value == null ? null : value.Replace("'", "''");
    }
}

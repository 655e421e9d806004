/*
 * Exception that carries the report control involved, alongside the message and inner exception,
 * so handlers can tell which control it concerns.
 */
using System;
using JalveVex.Basics;


namespace JalveVex.Reporting.DOM{
  public class ReportControlException:Exception{
    #region Fields
    private ReportControl control;
    #endregion
    #region Constructor
    public ReportControlException(ReportControl control, 
                                    string message, 
                                      Exception innerException):base(message, innerException)
    {
      this.control=control;
    }
    #endregion
    #region Properties
    public ReportControl Control{
      get{
        return control;
      }
    }
    #endregion
  }
}

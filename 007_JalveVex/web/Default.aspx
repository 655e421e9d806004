<%@ Page Language="C#" %>
<%@ Register TagPrefix="jv" Namespace="JalveVex.Reporting.Web" Assembly="JalveVex.Reporting" %>
<%-- The web viewer of the reporting library on one page: osoby.rst rendered with a small data set. --%>
<script runat="server">
void Page_Init(object sender, EventArgs e)
{
    var data = new System.Data.DataSet("Data");
    var table = data.Tables.Add("Data");
    table.Columns.Add("Name", typeof(string));
    table.Columns.Add("Amount", typeof(decimal));
    for (int i = 1; i <= 40; i++)
        table.Rows.Add("Osoba " + i, i * 10m);
    var generator = new JalveVex.Reporting.Components.ReportGenerator();
    generator.LoadTemplate(Server.MapPath("osoby.rst"));
    generator.DataSources = new JalveVex.Reporting.Components.ObjectPointerCollection(new[] { "DataSource" }, new object[] { data });
    Viewer.Source = generator;
}
</script>
<html>
<head><meta charset="utf-8"><title>Sestava</title></head>
<body>
<form runat="server">
<jv:SharpShooterWebViewer id="Viewer" runat="server" />
</form>
</body>
</html>

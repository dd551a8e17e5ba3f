// Stand-in for DevExpress XtraReports parameters (DevExpress.XtraReports.Parameters; not served by any registry).
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraReports.Parameters
{
  public class Parameter
  {
    public string Name { get; set; }
    public object Value { get; set; }
    public bool Visible { get; set; } = true;
  }

  public class ParameterCollection : Collection<Parameter>
  {
    public Parameter this[string AIName] => this.FirstOrDefault(p => p.Name == AIName);
  }
}

// Stand-in for DevExpress XtraReports (not served by any registry here): the report's controls and
// bands, with only the members ReportViewer and its example call. No rendering engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraReports.UI
{
    public enum XRColumnSortOrder { None, Ascending, Descending }

    public class XRControl : IEnumerable
    {
        public string Name { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        /// <summary>
        /// Controls is a plain list in this stub, so adding a control sets nothing on it, unlike
        /// XtraReports, whose XRControlCollection also sets the added control's Parent.
        /// </summary>
        public List<XRControl> Controls { get; } = new List<XRControl>();

        /// <summary>Enumerating a control yields its child controls.</summary>
        public virtual IEnumerator GetEnumerator() => Controls.GetEnumerator();

        public override string ToString() => Name;
    }

    public class XRLabel : XRControl { }

    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }
    }

    public class Band : XRControl { }
    public class ReportHeaderBand : Band { }
    public class ReportFooterBand : Band { }

    public class GroupHeaderBand : Band
    {
        public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection();
    }

    public class DetailBand : Band
    {
        public GroupFieldCollection SortFields { get; } = new GroupFieldCollection();
    }

    public class DetailReportBand : Band
    {
        public BandCollection Bands { get; } = new BandCollection();

        /// <summary>Enumerating a detail report yields its bands.</summary>
        public override IEnumerator GetEnumerator() => Bands.GetEnumerator();
    }

    public class BandCollection : List<Band>
    {
        static readonly Type[] printOrder = { typeof(ReportHeaderBand), typeof(GroupHeaderBand), typeof(DetailBand), typeof(DetailReportBand), typeof(ReportFooterBand) };

        public Band this[string name] => Find(band => band.Name == name);

        public Band GetBandByType(Type bandType) => Find(band => bandType.IsInstanceOfType(band));

        /// <summary>The bands in the order they print.</summary>
        public IList GetSortedBands() => this.OrderBy(band => Array.IndexOf(printOrder, band.GetType())).ToList();
    }

    public class GroupField
    {
        public GroupField(string fieldName, XRColumnSortOrder sortOrder)
        {
            FieldName = fieldName;
            SortOrder = sortOrder;
        }

        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; }
    }

    public class GroupFieldCollection : List<GroupField> { }

    public class CalculatedField
    {
        public string Name { get; set; }
        public string Expression { get; set; }
    }
}

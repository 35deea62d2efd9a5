// Stand-in for DevExpress XtraReports (not served by any registry here): a report is its bands,
// calculated fields and filter; its layout (.repx) is that structure written as XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport
    {
        public BandCollection Bands { get; } = new BandCollection();
        public List<CalculatedField> CalculatedFields { get; } = new List<CalculatedField>();
        public string FilterString { get; set; } = string.Empty;
        public object DataSource { get; set; }

        /// <summary>The band or control with this name; deep also searches inside bands.</summary>
        public XRControl FindControl(string name, bool deep)
        {
            IEnumerable<XRControl> controls = Bands;
            while (controls.Any())
            {
                XRControl found = controls.FirstOrDefault(control => control.Name == name);
                if (found != null || !deep)
                {
                    return found;
                }
                controls = controls.SelectMany(control => control.Cast<XRControl>()).ToList();
            }
            return null;
        }

        public void SaveLayout(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                SaveLayout(stream);
            }
        }

        public void SaveLayout(Stream stream)
        {
            // This stub writes its own XML shape, with one element per control type carrying Name,
            // Text and Visible attributes, unlike XtraReports, whose .repx layouts use the
            // library's own serializer format.
            new XElement("XtraReport",
                new XAttribute("Class", GetType().FullName),
                new XAttribute("FilterString", FilterString ?? string.Empty),
                CalculatedFields.Select(field => new XElement("CalculatedField", new XAttribute("Name", field.Name), new XAttribute("Expression", field.Expression ?? string.Empty))),
                Bands.Select(writeControl)).Save(stream);
        }

        public void LoadLayout(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                LoadLayout(stream);
            }
        }

        /// <summary>
        /// Replaces the bands, calculated fields and filter with those of the layout, read from
        /// where the caller left the stream.
        /// </summary>
        public void LoadLayout(Stream stream)
        {
            XElement root = XElement.Load(stream);
            FilterString = (string)root.Attribute("FilterString");
            CalculatedFields.Clear();
            CalculatedFields.AddRange(root.Elements("CalculatedField").Select(field => new CalculatedField { Name = (string)field.Attribute("Name"), Expression = (string)field.Attribute("Expression") }));
            Bands.Clear();
            Bands.AddRange(root.Elements().Where(element => element.Name != "CalculatedField").Select(readControl).Cast<Band>());
        }

        static XElement writeControl(XRControl control)
        {
            XElement element = new XElement(control.GetType().Name,
                new XAttribute("Name", control.Name),
                new XAttribute("Text", control.Text ?? string.Empty),
                new XAttribute("Visible", control.Visible));
            GroupFieldCollection fields = (control as GroupHeaderBand)?.GroupFields ?? (control as DetailBand)?.SortFields;
            if (fields != null)
            {
                element.Add(fields.Select(field => new XElement("GroupField", new XAttribute("FieldName", field.FieldName), new XAttribute("SortOrder", field.SortOrder))));
            }
            XtraReport subReport = (control as XRSubreport)?.ReportSource;
            if (subReport != null)
            {
                element.Add(new XAttribute("ReportSource", subReport.GetType().FullName + ", " + subReport.GetType().Assembly.GetName().Name));
            }
            element.Add(control.Cast<XRControl>().Select(writeControl));
            return element;
        }

        /// <summary>Rebuilds a control; a subreport comes back as a new instance of its class.</summary>
        static XRControl readControl(XElement element)
        {
            XRControl control = (XRControl)Activator.CreateInstance(typeof(XRControl).Assembly.GetType(typeof(XRControl).Namespace + "." + element.Name.LocalName, true));
            control.Name = (string)element.Attribute("Name");
            control.Text = (string)element.Attribute("Text");
            control.Visible = (bool)element.Attribute("Visible");
            if (element.Attribute("ReportSource") != null)
            {
                ((XRSubreport)control).ReportSource = (XtraReport)Activator.CreateInstance(Type.GetType((string)element.Attribute("ReportSource"), true));
            }
            foreach (XElement child in element.Elements())
            {
                if (child.Name == "GroupField")
                {
                    GroupField field = new GroupField((string)child.Attribute("FieldName"), (XRColumnSortOrder)Enum.Parse(typeof(XRColumnSortOrder), (string)child.Attribute("SortOrder")));
                    ((control as GroupHeaderBand)?.GroupFields ?? ((DetailBand)control).SortFields).Add(field);
                }
                else if (control is DetailReportBand detailReport)
                {
                    detailReport.Bands.Add((Band)readControl(child));
                }
                else
                {
                    control.Controls.Add(readControl(child));
                }
            }
            return control;
        }
    }
}

namespace UserServiceSoftware.View.SolarProjectView
{
    using System.Windows.Forms;

    using Jalvalio.ControlLibrary;

    public partial class SolarProjectSelector
    {
        private void InitializeComponentPart3()
        {
            TableLayoutColumnStyleCollection columnStyles = jalvalioDialogTableLayoutPanel1.TableLayoutPanel_Dialog.ColumnStyles;

            columnStyles.Add(new ColumnStyle(SizeType.Absolute, 41F));
            columnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);

            AddColumnGroupPart3(columnStyles, 278F, 19F);
            AddColumnGroupPart3(columnStyles, 324F, 22F);
            AddColumnGroupPart3(columnStyles, 378F, 26F);
            AddColumnGroupPart3(columnStyles, 441F, 30F);
            AddColumnGroupPart3(columnStyles, 514F, 35F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 514F, 35F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);

            AddColumnGroupPart3(columnStyles, 441F, 30F);
            AddColumnGroupPart3(columnStyles, 514F, 35F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 514F, 35F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);

            AddColumnGroupPart3(columnStyles, 378F, 26F);
            AddColumnGroupPart3(columnStyles, 441F, 30F);
            AddColumnGroupPart3(columnStyles, 514F, 35F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 514F, 35F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);

            AddColumnGroupPart3(columnStyles, 441F, 30F);
            AddColumnGroupPart3(columnStyles, 514F, 35F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 600F, 41F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 700F, 48F);
            AddColumnGroupPart3(columnStyles, 514F, 35F);

            columnStyles.Add(new ColumnStyle(SizeType.Absolute, 600F));
            columnStyles.Add(new ColumnStyle(SizeType.Absolute, 41F));
            columnStyles.Add(new ColumnStyle(SizeType.Absolute, 600F));
        }

        private static void AddColumnGroupPart3(TableLayoutColumnStyleCollection columnStyles, float width, float spacing)
        {
            columnStyles.Add(new ColumnStyle(SizeType.Absolute, width));
            columnStyles.Add(new ColumnStyle(SizeType.Absolute, spacing));
            columnStyles.Add(new ColumnStyle(SizeType.Absolute, width));
            columnStyles.Add(new ColumnStyle(SizeType.Absolute, spacing));
            columnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        }
    }
}

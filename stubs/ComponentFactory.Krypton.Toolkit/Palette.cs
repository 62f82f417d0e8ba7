// Stand-in for the Krypton Toolkit's palette enums: only the names the project's files use.
namespace ComponentFactory.Krypton.Toolkit
{
    public enum PaletteBorderStyle { ButtonStandalone, ControlClient, HeaderPrimary, HeaderSecondary, GridHeaderColumnList }
}

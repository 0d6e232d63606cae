/*
 * Three start kinds backed by bytes; wiederholung is 0 and so the default.
 */
namespace DortaRia.Core.Print
{
    public enum printStartTyp : byte { wiederholung, erstdruck, storno }
}

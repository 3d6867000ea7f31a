/*
 * Sets defaults for a given year that also depend on a canton.
 */
using IxmeFen.Defines;

namespace IxmeFen.Model;
public interface ISalYearAdm
{
    void SetDefaults(int curYear, EAdm1CH canton);
}

/*
 * Supplies the complete set of predefined brands for a signal library to filter.
 */
using System.Collections.Generic;

namespace Tobii.HgbIRLibrary
{
    public interface IPredefinedSignalsFactory
    {
        IEnumerable<IBrand> GetAllBrands();
    }
}

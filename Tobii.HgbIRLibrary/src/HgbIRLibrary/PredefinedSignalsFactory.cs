/*
 * Gives callers the factory's stored list of brands as a sequence.
 */
namespace Tobii.HgbIRLibrary
{
    using System.Collections.Generic;

    public partial class PredefinedSignalsFactory : IPredefinedSignalsFactory
    {
        private readonly IList<IBrand> _brands;

        public IEnumerable<IBrand> GetAllBrands()
        {
            // Hands back the same list object, not a copy.
            return _brands;
        }
    }
}

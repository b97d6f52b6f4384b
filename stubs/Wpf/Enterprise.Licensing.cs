// Stand-in for the maker's Enterprise.Licensing (not available here): plain.
using Common.Logging;
using Enterprise.Common.Logging;

namespace Enterprise.Licensing
{
}

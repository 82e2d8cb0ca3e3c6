using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Genetic.Logs
{
}

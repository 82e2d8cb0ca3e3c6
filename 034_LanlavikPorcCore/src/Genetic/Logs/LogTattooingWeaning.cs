using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Genetic.Lists;

namespace Lanlavik.Porc.Core.Genetic.Logs
{
}

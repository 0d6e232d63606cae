// The files use Exception, List<>, File, Task … without the matching usings: the project was built
// with the SDK's implicit global usings. The namespace-relative qualifiers DBStructure.tX and
// DBEnum.X are written in files that import only DortaRia.Core.FVDB, so they were global aliases.
// The login and logout view models name the driver log service enum EldyxLogServiceType.
global using System;
global using System.Collections.Generic;
global using System.IO;
global using System.Linq;
global using System.Net.Http;
global using System.Threading;
global using System.Threading.Tasks;
global using DBStructure = DortaRia.Core.FVDB.DBStructure;
global using DBEnum = DortaRia.Core.FVDB.DBEnum;
global using EldyxLogServiceType = DortaRia.Core.FVDB.DBEnum.eLogServiceType;

// Names that the sample files use without importing them
global using Galtarix.OmniPageCSDK.ArgTypes;
global using ArgTypes = Galtarix.OmniPageCSDK.ArgTypes;
global using RecPDF = Galtarix.OmniPageCSDK.RecPDF;
global using RecErrors = Galtarix.OmniPageCSDK.ArgTypes.RECERR;

// Namespaces that some sample files import and that hold nothing they use
namespace Galtarix.Common.Trace { }
namespace Galtarix.OmniPageCSDK.Internal { }
namespace Galtarix.OmniPageCSDK.FunctionTypes.Common { }
namespace Galtarix.OmniPageCSDK.FunctionTypes.Preprocess { }
namespace Galtarix.OmniPageCSDK.FunctionTypes.Recognize { }
namespace Galtarix.OmniPageCSDK.FunctionTypes.Convert { }

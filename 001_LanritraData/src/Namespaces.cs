// Namespaces that some files import but that hold no types.
namespace Lanritra.Data.Models { }
namespace Lanritra.Models { }
namespace Lanritra.Models.Data { }

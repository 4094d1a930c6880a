// The files rely on these namespaces without importing them all (System.IO is left out: its File would clash with the Vault web-service File).
global using System;
global using System.Collections.Generic;
global using System.Linq;
global using System.Drawing;
global using System.Windows.Forms;

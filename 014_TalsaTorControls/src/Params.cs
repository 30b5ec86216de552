namespace TalsaTor.Controls { }

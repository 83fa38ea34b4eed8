/*
 * Keeps a private dictionary of UI elements keyed by integer.
 */
using System.Collections.Generic;
using ShineEngine;

namespace hotfix;

public class JoinViewElementFactory
{

    private Dictionary<int, UIElement> elementMap = new Dictionary<int, UIElement>();


}

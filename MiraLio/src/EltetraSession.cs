/*
 * Holds a session id, its creation date as text, and its actions.
 */
using System;
using System.Collections.Generic;

namespace MiraLio
{
    public class EltetraSession
    {
        public int Id { get; set; }

        public  String CreateDate { get; set; }

        public  List<NoahAction> Actions { get; set; }
    }
}

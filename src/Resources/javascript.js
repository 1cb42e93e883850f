// Script of the list page. textToolTip and dirToolTip are written by the page itself.
var display = {
    // Shows or hides the content of folder n.
    that: function (n) {
        var list = document.getElementById("list" + n);
        var line = document.getElementById("line" + n);
        var open = line.className.indexOf("open") == -1;
        if (list)
            list.style.display = open ? "block" : "none";
        line.className = open ? "dir open" : "dir";
    },
    // Opens every folder, or closes them all when all are open.
    all: function () {
        var lists = document.querySelectorAll("ul[id^=list]");
        var allOpen = true, i;
        for (i = 0; i < lists.length; i++)
            if (lists[i].style.display != "block")
                allOpen = false;
        for (i = 0; i < lists.length; i++) {
            lists[i].style.display = allOpen ? "none" : "block";
            document.getElementById("line" + lists[i].id.substring(4)).className = allOpen ? "dir" : "dir open";
        }
    }
};

var toolTip = {
    // Name of a list item: the text after its icon, without the " - " before its details.
    itemName: function (item) {
        var node = item.childNodes[1];
        return (node.nodeType == 1 ? node.textContent : node.nodeValue).replace(/ - $/, "");
    },
    // Called before div#toolTip exists, so it is looked up on each hover.
    mouseOO: function () {
        var items = document.getElementsByTagName("li");
        for (var i = 0; i < items.length; i++) {
            items[i].onmouseover = toolTip.show;
            items[i].onmouseout = toolTip.hide;
        }
    },
    show: function (e) {
        e.stopPropagation();
        var names = [toolTip.itemName(this)];
        for (var node = this.parentNode; node; node = node.parentNode)
            if (node.tagName == "LI")
                names.unshift(toolTip.itemName(node));
        var tip = document.getElementById("toolTip");
        tip.innerHTML = textToolTip + " " + dirToolTip + " ";
        tip.appendChild(document.createTextNode(names.join(" / ")));
        tip.style.left = (e.pageX + 12) + "px";
        tip.style.top = (e.pageY + 12) + "px";
        tip.style.display = "block";
    },
    hide: function (e) {
        e.stopPropagation();
        document.getElementById("toolTip").style.display = "none";
    }
};

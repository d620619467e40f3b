/*
 * RGPScreen.js: the page object (WebPage OutputJs: var page = new RGPScreen(uid, cfg)); its parts
 * are pushed to page.children. update(values) takes the values read for this page (an array by
 * read index; main.js gives them from data.js): it sets the variables, works out the expressions
 * (stored under their names), updates every part and the triggers, and follows ChangeScreenEx.
 */
function RGPScreen(uid, cfg) {
    var self = this;
    this.uid = uid;
    this.cfg = cfg;
    this.children = [];
    this.values = [];
    this.elm = document.getElementById('id' + uid);
    this.triggers = new RGPTriggers(this, (cfg.triggersFolder || []).concat(cfg.triggersScreen || []));
    window.addEventListener('load', function () { self.triggers.start(); });
}

RGPScreen.prototype.child = function (uid) {
    for (var i = 0; i < this.children.length; i++) {
        if (this.children[i].uid === uid) return this.children[i];
    }
    return null;
};

RGPScreen.prototype.update = function (values) {
    var cfg = this.cfg;
    values = values || [];
    this.values = values;
    (cfg.variables || []).forEach(function (v) { window[v.name] = values[v.index]; });
    (cfg.expressions || []).forEach(function (e) { values[e.name] = e.func(); });
    this.children.forEach(function (c) { if (c.update) c.update(values); });
    this.triggers.update(values);
    if (cfg.enableChgScreenEx && cfg.nextScreen && Number(rgpValue(values, cfg.readIndexEx))) {
        this.changeScreen(cfg.nextScreen);
    }
};

/* Writes value to the device of write index index through main.js (not on a preview page). */
RGPScreen.prototype.write = function (index, value) {
    if (index === undefined || index < 0 || typeof window.rgpWrite !== 'function') return;
    window.rgpWrite(index, value);
};

RGPScreen.prototype.changeScreen = function (uid) {
    var url = rgpPageUrl(uid);
    if (url && uid !== this.uid) location.href = url;
};

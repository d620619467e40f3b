/*
 * triggers.js: the folder's and screen's triggers (WebPage TriggerString).
 * Types: OnPageOpen, OnPageClose, OnCycle (every interval seconds), OnTime (when the clock passes
 * time 'HH:mm:ss', once a day per idTime), OnBit (when the bit at readIndex turns on; with
 * turnOffAfterChange it is written back to 0). Actions: TriggerActionChangeScreen (screen) and
 * TriggerActionChangeSubScreen (screen into frame target at scale).
 */
function RGPTriggers(screen, list) {
    this.screen = screen;
    this.list = list || [];
    this.prev = [];
}

RGPTriggers.prototype.start = function () {
    var self = this;
    var timed = false;
    this.list.forEach(function (t) {
        if (t.type === 'OnPageOpen') self.run(t);
        else if (t.type === 'OnCycle') setInterval(function () { self.run(t); }, Math.max(1, t.interval) * 1000);
        else if (t.type === 'OnPageClose') window.addEventListener('pagehide', function () { self.run(t); });
        else if (t.type === 'OnTime') timed = true;
    });
    if (timed) setInterval(function () { self.tick(new Date()); }, 1000);
};

RGPTriggers.prototype.tick = function (now) {
    var p = function (n) { return (n < 10 ? '0' : '') + n; };
    var time = p(now.getHours()) + ':' + p(now.getMinutes()) + ':' + p(now.getSeconds());
    var day = now.toDateString();
    var self = this;
    this.list.forEach(function (t) {
        if (t.type !== 'OnTime') return;
        if (t.prev && t.prev < t.time && t.time <= time) {
            var done = null;
            try { done = window.localStorage.getItem(t.idTime); } catch (e) { }
            if (done !== day) {
                try { window.localStorage.setItem(t.idTime, day); } catch (e) { }
                self.run(t);
            }
        }
        t.prev = time;
    });
};

RGPTriggers.prototype.update = function (values) {
    var self = this;
    this.list.forEach(function (t, i) {
        if (t.type !== 'OnBit') return;
        var v = rgpValue(values, t.readIndex);
        if (v === undefined) return;
        v = Number(v) ? 1 : 0;
        if (v && !self.prev[i]) {
            if (t.turnOffAfterChange) self.screen.write(t.writeIndex, 0);
            self.run(t);
        }
        self.prev[i] = v;
    });
};

RGPTriggers.prototype.run = function (t) {
    var screen = this.screen;
    t.actions.forEach(function (a) {
        if (a.type === 'TriggerActionChangeScreen') {
            screen.changeScreen(a.screen);
        } else if (a.type === 'TriggerActionChangeSubScreen') {
            var f = screen.child(a.target);
            if (f) f.open(a.screen, '', a.scale);
        }
    });
};

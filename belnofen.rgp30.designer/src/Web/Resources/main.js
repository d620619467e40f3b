/*
 * main.js: feeds the page (not on preview pages) with the values of the panel unit.
 * The unit serves data.js?page=<n>, a script setting
 *     rgpData = { values: [<value of read index 0>, <1>, ...], error: <read error text or ''> };
 * the page loads it once before this script; main.js applies it, then loads it again every
 * folder interval (ms, at least 100) on BkWorker's ticks (on the page's own timer where no
 * worker can start, e.g. a page opened from a file). A write loads data.js?page=<n>&write=<write
 * index>&value=<value>, whose answer is applied the same way.
 */
(function () {
    var first = true;

    function apply(d) {
        if (!d) return;
        showError('read', !!d.error, d.error);
        page.update(d.values || []);
        if (first) {
            first = false;
            var ov = document.getElementById('screen-overlay');
            if (ov) ov.style.display = 'none';
        }
    }

    function load(query) {
        var s = document.createElement('script');
        s.src = 'data.js?page=' + page.cfg.no + (query || '') + '&t=' + Date.now();
        s.onload = function () {
            document.head.removeChild(s);
            apply(window.rgpData);
        };
        s.onerror = function () {
            document.head.removeChild(s);
            showError(query ? 'write' : 'read', true);
        };
        window.rgpData = null;
        document.head.appendChild(s);
    }

    window.rgpWrite = function (index, value) {
        load('&write=' + index + '&value=' + encodeURIComponent(value));
    };

    apply(window.rgpData);

    var interval = Math.max(100, page.cfg.interval || 0);
    var own = function () { setInterval(function () { load(); }, interval); };
    try {
        var w = new Worker('../scripts/BkWorker.js');
        w.onmessage = function () { load(); };
        w.onerror = own;
        w.postMessage({ interval: interval });
    } catch (e) {
        own();
    }
})();
